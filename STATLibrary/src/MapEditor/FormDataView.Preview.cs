/*
 * Builds preview images for wound-scratch and single-spheroid analysis results and handles the
 * form controls that drive those previews. Each loader reads the raw image as a
 * three-bytes-per-pixel buffer and loads the mask images saved under the project's analysis
 * folder. It binarises each mask with OpenCV and paints coloured overlays into the raw buffer in a
 * fixed order, so later layers overwrite earlier ones. The preview methods fetch a buffer through
 * LoadImage and either draw it into picImage or hand it to m_Preview. The slider, value-type,
 * colour and save-image handlers update shared form state (m_nImageSelectedIndex, m_ValueType, the
 * per-channel colour arrays) and then re-run those previews.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using OpenCvSharp;

namespace MapEditor
{
    public partial class FormDataView : Form
    {
        /// <summary>
        /// Composites the wound-assay masks over the raw image for one point and returns the result
        /// through ReadImage and ImageSize. Both outputs stay null and Size.Empty when the raw
        /// image file does not exist. When bApplyOption is false, every mask file that exists is
        /// drawn. When it is true, each mask also needs its flag set in the ResultOption of
        /// m_nSelectMarkChannel. Overlay colours come from the arrays indexed by nSelectChannel.
        /// </summary>
        private void LoadImageForWound(string projectpath1, string projectpath2, out byte[] ReadImage, out Size ImageSize,
             string wellString, int pointIndex, int nSelectChannel, int nImageSelectedIndex, bool bsuccess, bool bApplyOption = false)
        {
            // Out parameters are set up front so an early exit still returns a defined null buffer
            // and empty size.
            ReadImage = null;
            ImageSize = Size.Empty;

            // Display flags are taken from the mark-channel options, while colours and the sampled
            // raw plane follow nSelectChannel.
            ResultOption resultOption = m_ResultOption[m_nSelectMarkChannel];

            // file path
            string imageFile = projectpath1 + Information.IMAGEFORMATSTRING.GetImageFormatString(GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageFormat);

            // 이미지 파일이 있냐.
            if (File.Exists(imageFile))
            {
                // Mask buffers stay null unless their file exists and is enabled, and the pixel
                // loop treats a null mask as drawing nothing.
                byte[] CCM = null;
                byte[] IWM = null;
                byte[] WAM = null;
                byte[] WCM = null;
                byte[] IWL = null;

                // Maps a path under the project root into the same relative location under the
                // Scratch STAT analysis folder: root R and path R\x become R\Project
                // Analysis\Scratch STAT\x.
                string filePath_QResult = projectpath1.Replace(GraphValue.m_DrawComponentInfo.projectManager.getProjectPath(), GraphValue.m_DrawComponentInfo.projectManager.getProjectPath() + "\\Project Analysis\\Scratch STAT");
                string filePath_Wound = projectpath2.Replace(GraphValue.m_DrawComponentInfo.projectManager.getProjectPath(), GraphValue.m_DrawComponentInfo.projectManager.getProjectPath() + "\\Project Analysis\\Scratch STAT");

                // CCM and WCM names are suffixed onto the first mapped path with an underscore,
                // while IWM and IWL are appended directly to the second mapped path.
                string ccm = filePath_QResult + "_CCM.JPG";
                string iwm = filePath_Wound + "WOUND_IWM.JPG";
                string wcm = filePath_QResult + "_WCM.JPG";
                string iwl = filePath_Wound + "WOUND_IWL.JPG";

                // RAW INFO
                ImageSize = BitmapHandler.Handler.GetBitmapBuffer(imageFile, out ReadImage);


                // source threshold
                if (File.Exists(ccm) && (bApplyOption ? resultOption.m_bCellConfluenceMark : true))
                {
                    // Each mask is reduced to one plane and copied into a one-channel 8-bit image
                    // of ImageSize, so its buffer must hold at least that image's byte count.
                    BitmapHandler.Handler.GetBitmapBuffer(ccm, out CCM);
                    BitmapHandler.Handler.GetChannelSplit(ref CCM, ImageSize, Information.CHANNEL.BRIGHT, false);

                    using (IplImage iplimage = new IplImage(new CvSize(ImageSize.Width, ImageSize.Height), BitDepth.U8, 1))
                    {
                        Marshal.Copy(CCM, 0, iplimage.ImageData, iplimage.ImageSize);
                        // With Otsu the threshold argument of 0 is ignored and computed from the
                        // histogram, so every pixel becomes 0 or 255.
                        CvInvoke.cvThreshold(iplimage.CvPtr, iplimage.CvPtr, 0, 255, ThresholdType.Otsu);
                        Marshal.Copy(iplimage.ImageData, CCM, 0, iplimage.ImageSize);
                    }
                }
                if (File.Exists(iwm) && (bApplyOption ? resultOption.m_bInitialWoundAreaMark : true))
                {
                    // The initial wound area mask gets the same single-plane, Otsu-binarised
                    // treatment as the cell confluence mask.
                    BitmapHandler.Handler.GetBitmapBuffer(iwm, out IWM);
                    BitmapHandler.Handler.GetChannelSplit(ref IWM, ImageSize, Information.CHANNEL.BRIGHT, false);

                    using (IplImage iplimage = new IplImage(new CvSize(ImageSize.Width, ImageSize.Height), BitDepth.U8, 1))
                    {
                        Marshal.Copy(IWM, 0, iplimage.ImageData, iplimage.ImageSize);
                        CvInvoke.cvThreshold(iplimage.CvPtr, iplimage.CvPtr, 0, 255, ThresholdType.Otsu);
                        Marshal.Copy(iplimage.ImageData, IWM, 0, iplimage.ImageSize);
                    }
                }
                // The wound area is derived from two masks, so both the IWM and WCM files must
                // exist.
                if (File.Exists(iwm) && File.Exists(wcm) && (bApplyOption ? resultOption.m_bWoundAreaMark : true))
                {
                    // Separate local copies are loaded because these are used unthresholded, while
                    // IWM and WCM proper are thresholded in their own blocks.
                    byte[] _IWM = null;
                    byte[] _WCM = null;

                    BitmapHandler.Handler.GetBitmapBuffer(iwm, out _IWM);
                    BitmapHandler.Handler.GetChannelSplit(ref _IWM, ImageSize, Information.CHANNEL.BRIGHT, false);

                    BitmapHandler.Handler.GetBitmapBuffer(wcm, out _WCM);
                    BitmapHandler.Handler.GetChannelSplit(ref _WCM, ImageSize, Information.CHANNEL.BRIGHT, false);

                    using (IplImage iwmim = new IplImage(new CvSize(ImageSize.Width, ImageSize.Height), BitDepth.U8, 1))
                    using (IplImage wcmim = new IplImage(new CvSize(ImageSize.Width, ImageSize.Height), BitDepth.U8, 1))
                    {
                        Marshal.Copy(_IWM, 0, iwmim.ImageData, iwmim.ImageSize);
                        Marshal.Copy(_WCM, 0, wcmim.ImageData, wcmim.ImageSize);

                        // U8 subtraction in OpenCV saturates at zero, so a pixel is non-zero only
                        // where the initial wound image is brighter than the wound confluence
                        // image. For example, 200 − 50 gives 150, while 50 − 200 gives 0.
                        IplImage newIplimage = iwmim - wcmim;

                        // result buffer
                        WAM = new byte[newIplimage.Size.Width * newIplimage.Size.Height];
                        // WAM is a plain byte array filled from the difference image, so the pixel
                        // loop can index it the same way as the other masks.
                        Marshal.Copy(newIplimage.ImageData, WAM, 0, newIplimage.ImageSize);

                        // The difference image is created by the operator outside any using block,
                        // so it is disposed explicitly here.
                        newIplimage.Dispose();
                        newIplimage = null;
                    }
                }

                if (File.Exists(wcm) && (bApplyOption ? resultOption.m_bWoundConfluenceMark : true))
                {
                    BitmapHandler.Handler.GetBitmapBuffer(wcm, out WCM);

                    BitmapHandler.Handler.GetChannelSplit(ref WCM, ImageSize, Information.CHANNEL.BRIGHT, false);

                    using (IplImage iplimage = new IplImage(new CvSize(ImageSize.Width, ImageSize.Height), BitDepth.U8, 1))
                    {
                        Marshal.Copy(WCM, 0, iplimage.ImageData, iplimage.ImageSize);

                        // A 5×5 median filter removes speckle before Otsu, so isolated bright
                        // pixels do not turn into marked points.
                        Cv.Smooth(iplimage, iplimage, SmoothType.Median, 5);

                        CvInvoke.cvThreshold(iplimage.CvPtr, iplimage.CvPtr, 0, 255, ThresholdType.Otsu);

                        Marshal.Copy(iplimage.ImageData, WCM, 0, iplimage.ImageSize);
                    }
                }
                // The initial wound line mask is thresholded and then dilated so that a thin line
                // stays visible in the preview.
                if (File.Exists(iwl) && (bApplyOption ? resultOption.m_bInitialWoundLine : true))
                {
                    BitmapHandler.Handler.GetBitmapBuffer(iwl, out IWL);

                    BitmapHandler.Handler.GetChannelSplit(ref IWL, ImageSize, Information.CHANNEL.BRIGHT, false);

                    using (IplImage iplimage = new IplImage(new CvSize(ImageSize.Width, ImageSize.Height), BitDepth.U8, 1))
                    {
                        Marshal.Copy(IWL, 0, iplimage.ImageData, iplimage.ImageSize);

                        CvInvoke.cvThreshold(iplimage.CvPtr, iplimage.CvPtr, 0, 255, ThresholdType.Otsu);
                        // Uses a 7×7 elliptical structuring element anchored at its centre (3,3),
                        // which widens the line by about three pixels on each side.
                        Cv.Dilate(iplimage, iplimage, Cv.CreateStructuringElementEx(7, 7, 3, 3, ElementShape.Ellipse));

                        Marshal.Copy(iplimage.ImageData, IWL, 0, iplimage.ImageSize);
                    }
                }


                // Picks which byte of each pixel supplies the intensity used to scale overlays.
                // Channel 1 reads byte 1 and channel 2 reads byte 2, while channels 3 and 0 both
                // read byte 0.
                int _sindex = 0;
                if (nSelectChannel == 1)
                    _sindex = 1;
                else if (nSelectChannel == 2)
                    _sindex = 2;
                else if (nSelectChannel == 3)
                    _sindex = 0;

                // The raw buffer is walked in row-major order with three bytes per pixel stored
                // blue, green, red.
                for (int y = 0; y < ImageSize.Height - 1; y++)
                {
                    if (y >= ImageSize.Height)
                        continue;

                    for (int x = 0; x < ImageSize.Width - 1; x++)
                    {
                        if (x >= ImageSize.Width)
                            continue;

                        // For width 640 at x=10, y=2, colIndex is 2·640·3 + 30 = 3870 in the
                        // colour buffer and imgIndex is 1290 in the single-plane masks.
                        int colIndex = y * ImageSize.Width * 3 + x * 3;
                        int imgIndex = y * ImageSize.Width + x;

                        // The intensity is read before any overlay is written, so every layer is
                        // scaled by the original pixel value and not by a colour painted earlier.
                        byte raw = ReadImage[colIndex + _sindex];

                        // CCM
                        if ((bApplyOption ? resultOption.m_bCellConfluenceMark : true) && (CCM != null ? (CCM[imgIndex] > 0 ? 255 : 0) == 255 : false))
                        {
                            // Shades the configured colour by the raw intensity. With R=255,
                            // G=128, B=0 and raw=200, the pixel becomes R=200, G=100 and B=0 after
                            // integer division.
                            ReadImage[colIndex + 0] = (byte)(ccmColor[nSelectChannel].B * raw / 255);
                            ReadImage[colIndex + 1] = (byte)(ccmColor[nSelectChannel].G * raw / 255);
                            ReadImage[colIndex + 2] = (byte)(ccmColor[nSelectChannel].R * raw / 255);
                        }

                        // IWM
                        if ((bApplyOption ? resultOption.m_bInitialWoundAreaMark : true) && (IWM != null ? (IWM[imgIndex] > 0 ? 255 : 0) == 255 : false))
                        {
                            ReadImage[colIndex + 0] = (byte)(iwmColor[nSelectChannel].B * raw / 255);
                            ReadImage[colIndex + 1] = (byte)(iwmColor[nSelectChannel].G * raw / 255);
                            ReadImage[colIndex + 2] = (byte)(iwmColor[nSelectChannel].R * raw / 255);
                        }

                        // WAM
                        if ((bApplyOption ? resultOption.m_bWoundAreaMark : true) && (WAM != null ? (WAM[imgIndex] > 0 ? 255 : 0) == 255 : false))
                        {
                            // The wound area is painted in flat colour, not scaled by intensity,
                            // so it stays equally visible over dark regions.
                            ReadImage[colIndex + 2] = wamColor[nSelectChannel].R;
                            ReadImage[colIndex + 1] = wamColor[nSelectChannel].G;
                            ReadImage[colIndex + 0] = wamColor[nSelectChannel].B;
                        }

                        // WCM
                        if ((bApplyOption ? resultOption.m_bWoundConfluenceMark : true) && (WCM != null ? (WCM[imgIndex] > 0 ? 255 : 0) == 255 : false))
                        {
                            ReadImage[colIndex + 2] = (byte)(wcmColor[nSelectChannel].R * raw / 255);
                            ReadImage[colIndex + 1] = (byte)(wcmColor[nSelectChannel].G * raw / 255);
                            ReadImage[colIndex + 0] = (byte)(wcmColor[nSelectChannel].B * raw / 255);
                        }

                        // IWL
                        if ((bApplyOption ? resultOption.m_bInitialWoundLine : true) && (IWL != null ? (IWL[imgIndex] > 0 ? 255 : 0) == 255 : false))
                        {
                            // The wound line is also flat-coloured and is applied last, so it lies
                            // on top of every other layer.
                            ReadImage[colIndex + 2] = iwlColor[nSelectChannel].R;
                            ReadImage[colIndex + 1] = iwlColor[nSelectChannel].G;
                            ReadImage[colIndex + 0] = iwlColor[nSelectChannel].B;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Composites the single-spheroid area and perimeter masks over the raw image, following
        /// the same file mapping, option gating and pixel layout as the wound loader. bsuccess
        /// chooses between the configured colours and fixed fallback colours.
        /// </summary>
        private void LoadImageForSpheroid(string projectpath, out byte[] ReadImage, out Size ImageSize,
            string wellString, int pointIndex, int nSelectChannel, int nImageSelectedIndex, bool bsuccess, bool bApplyOption = false)
        {
            ReadImage = null;
            ImageSize = Size.Empty;

            // As in the wound loader, flags come from the mark channel while colours follow
            // nSelectChannel.
            ResultOption resultOption = m_ResultOption[m_nSelectMarkChannel];

            // file path
            string imageFile = projectpath + Information.IMAGEFORMATSTRING.GetImageFormatString(GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageFormat);

            // 이미지 파일이 있냐.
            if (File.Exists(imageFile))
            {
                byte[] SSM = null;
                byte[] SSL = null;

                // Maps the image path into the Single Spheroid analysis folder under the project
                // root, and the mask names are suffixed onto the mapped path.
                string filePath = projectpath.Replace(GraphValue.m_DrawComponentInfo.projectManager.getProjectPath(), GraphValue.m_DrawComponentInfo.projectManager.getProjectPath() + "\\Project Analysis\\Single Spheroid");
                string ssm = filePath + "_SSM.JPG";
                string ssl = filePath + "_SSL.JPG";

                // RAW INFO
                ImageSize = BitmapHandler.Handler.GetBitmapBuffer(imageFile, out ReadImage);


                if (File.Exists(ssm) && (bApplyOption ? resultOption.m_bAreaMark : true))
                {
                    // The area mask is split to one plane and Otsu-binarised to 0 or 255.
                    BitmapHandler.Handler.GetBitmapBuffer(ssm, out SSM);
                    BitmapHandler.Handler.GetChannelSplit(ref SSM, ImageSize, Information.CHANNEL.BRIGHT, false);

                    using (IplImage iplimage = new IplImage(new CvSize(ImageSize.Width, ImageSize.Height), BitDepth.U8, 1))
                    {
                        Marshal.Copy(SSM, 0, iplimage.ImageData, iplimage.ImageSize);
                        CvInvoke.cvThreshold(iplimage.CvPtr, iplimage.CvPtr, 0, 255, ThresholdType.Otsu);
                        Marshal.Copy(iplimage.ImageData, SSM, 0, iplimage.ImageSize);
                    }
                }
                if (File.Exists(ssl) && (bApplyOption ? resultOption.m_bPerimeterMark : true))
                {
                    // The perimeter mask is thresholded and then dilated with the same 7×7 ellipse
                    // as the wound line, so the outline reads as a thicker band.
                    BitmapHandler.Handler.GetBitmapBuffer(ssl, out SSL);
                    BitmapHandler.Handler.GetChannelSplit(ref SSL, ImageSize, Information.CHANNEL.BRIGHT, false);

                    using (IplImage iplimage = new IplImage(new CvSize(ImageSize.Width, ImageSize.Height), BitDepth.U8, 1))
                    {
                        Marshal.Copy(SSL, 0, iplimage.ImageData, iplimage.ImageSize);
                        CvInvoke.cvThreshold(iplimage.CvPtr, iplimage.CvPtr, 0, 255, ThresholdType.Otsu);
                        Cv.Dilate(iplimage, iplimage, Cv.CreateStructuringElementEx(7, 7, 3, 3, ElementShape.Ellipse));
                        Marshal.Copy(iplimage.ImageData, SSL, 0, iplimage.ImageSize);
                    }
                }

                // Channel-to-byte mapping is the same as in the wound loader.
                int _sindex = 0;
                if (nSelectChannel == 1)
                    _sindex = 1;
                else if (nSelectChannel == 2)
                    _sindex = 2;
                else if (nSelectChannel == 3)
                    _sindex = 0;

                for (int y = 0; y < ImageSize.Height - 1; y++)
                {
                    if (y >= ImageSize.Height)
                        continue;

                    for (int x = 0; x < ImageSize.Width - 1; x++)
                    {
                        if (x >= ImageSize.Width)
                            continue;

                        int colIndex = y * ImageSize.Width * 3 + x * 3;
                        int imgIndex = y * ImageSize.Width + x;

                        // Mask bytes are normalised to 0 or 255 up front, and a missing mask
                        // leaves them at 0 so nothing is drawn.
                        byte ssmByte = 0;
                        byte sslByte = 0;
                        if (SSM != null)
                            ssmByte = (byte)(SSM[imgIndex] > 0 ? 255 : 0);
                        if (SSL != null)
                            sslByte = (byte)(SSL[imgIndex] > 0 ? 255 : 0);

                        // The intensity is taken before any overlay writes, so area shading uses
                        // the original pixel value.
                        byte raw   = ReadImage[colIndex + _sindex];

                        byte blue  = ReadImage[colIndex + 0];
                        byte green = ReadImage[colIndex + 1];
                        byte red   = ReadImage[colIndex + 2];

                        // Area
                        if ((bApplyOption ? resultOption.m_bAreaMark : true) && ssmByte == 255)
                        {
                            // With bsuccess the area colour is scaled by intensity. Otherwise
                            // fixed colours are used, with a different fixed colour when channel 2
                            // is selected.
                            if (bsuccess)
                            {
                                ReadImage[colIndex + 2] = (byte)(samColor[nSelectChannel].R * raw / 255);
                                ReadImage[colIndex + 1] = (byte)(samColor[nSelectChannel].G * raw / 255);
                                ReadImage[colIndex + 0] = (byte)(samColor[nSelectChannel].B * raw / 255);
                            }
                            else
                            {
                                if (nSelectChannel == 2)
                                {
                                    ReadImage[colIndex + 2] = 255;
                                    ReadImage[colIndex + 1] = 255;
                                    ReadImage[colIndex + 0] = 000;
                                }
                                else
                                {
                                    ReadImage[colIndex + 2] = 255;
                                    ReadImage[colIndex + 1] = 000;
                                    ReadImage[colIndex + 0] = 000;
                                }
                            }
                        }

                        // Perimeter
                        if ((bApplyOption ? resultOption.m_bPerimeterMark : true) && sslByte == 255)
                        {
                            // The perimeter is drawn after the area in flat colour, so it stays
                            // visible where the two overlap.
                            if (bsuccess)
                            {
                                ReadImage[colIndex + 2] = plmColor[nSelectChannel].R;
                                ReadImage[colIndex + 1] = plmColor[nSelectChannel].G;
                                ReadImage[colIndex + 0] = plmColor[nSelectChannel].B;
                            }
                            else
                            {
                                // The failure perimeter colour also switches on channel 2,
                                // matching the area branch above.
                                if (nSelectChannel == 2)
                                {
                                    ReadImage[colIndex + 2] = 255;
                                    ReadImage[colIndex + 1] = 170;
                                    ReadImage[colIndex + 0] = 000;
                                }
                                else
                                {
                                    ReadImage[colIndex + 2] = 255;
                                    ReadImage[colIndex + 1] = 000;
                                    ReadImage[colIndex + 0] = 000;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the raw image for cycle nCycle in picImage, stretched to the control size. nCycle
        /// counts from 1, so cycle 3 loads image index 2, and a cycle of 0 or less loads nothing
        /// and leaves the picture unchanged.
        /// </summary>
        private void PreviewImage(Information.AnalysisType analysisType, int nCycle)
        {
            byte[] ReadImage = null;
            Size ImageSize = Size.Empty;

            int nSelectedWellIndex = GraphValue.m_DrawComponentInfo.GetSelectedWellIndex();
            int nSelectedMoveIndex = GraphValue.m_DrawComponentInfo.GetSelectedMoveIndex();

            string well = GraphValue.m_DrawComponentInfo.GetCurrentSeletedWellString();
            // Without a selected well there is nothing to load.
            if (well == null)
                return;

            if (nCycle > 0)
            {
                // The final false is passed where the mark previews pass true, and the channel
                // comes from m_nSelectRawChannel instead of the mark channel.
                LoadImage(out ReadImage, out ImageSize, well, nSelectedMoveIndex, m_nSelectRawChannel, nCycle - 1, false);

            }

            if (ReadImage != null)
            {
                Bitmap newImg = null;
                // The buffer is turned into a 24bpp bitmap that is only a source for the scaled
                // copy below.
                BitmapHandler.Handler.BytesToBitmapFor24bppRgb(ReadImage, ImageSize, out newImg, false);

                if (newImg != null)
                {
                    // The previous image is disposed before it is replaced, so each refresh does
                    // not leave a GDI bitmap behind.
                    if (picImage.Image != null) picImage.Image.Dispose();
                    picImage.Image = null;
                    // The Bitmap(Image, Size) constructor resamples to the picture box size, so
                    // the temporary bitmap can be disposed straight away.
                    picImage.Image = new Bitmap(newImg, picImage.Size);

                    newImg.Dispose();
                    newImg = null;
                }

                // Refresh repaints at once instead of waiting for the next invalidation.
                picImage.Refresh();
            }
        }
        
        /// <summary>
        /// Loads the mark image for the current well, point, mark channel and
        /// m_nImageSelectedIndex, then hands it to m_Preview. m_Preview redraws on its own once
        /// m_bPreviewRefresh is set.
        /// </summary>
        private void PreviewMarkImage()
        {

            int nSelectedWellIndex = GraphValue.m_DrawComponentInfo.GetSelectedWellIndex();
            int nSelectedMoveIndex = GraphValue.m_DrawComponentInfo.GetSelectedMoveIndex();

            string well = GraphValue.m_DrawComponentInfo.GetCurrentSeletedWellString();

            byte [] ReadImage = null;
            Size ImageSize = Size.Empty;

            // Passes true where PreviewImage passes false, and uses the mark channel and the index
            // set by the cycle slider.
            LoadImage(out ReadImage, out ImageSize, well, nSelectedMoveIndex, m_nSelectMarkChannel, m_nImageSelectedIndex, true);
             
            ResultOption resultOption = m_ResultOption[m_nSelectMarkChannel];

            if (ReadImage != null)
            {
                // Size and buffer are replaced together, so m_Preview never pairs a new buffer
                // with an old size.
                m_Preview.m_PreviewImage = null;
                m_Preview.m_PreImageSize = new Size(ImageSize.Width, ImageSize.Height);
                m_Preview.m_PreviewImage = ReadImage;

                // The scale bar colour is only updated while the bar is enabled, so a disabled bar
                // keeps its previous colour.
                m_Preview.m_bScalebar = resultOption.m_bScaleBar;
                if (m_Preview.m_bScalebar)
                    m_Preview.m_ScaleColor = scaleColor[m_nSelectMarkChannel];

                // From here m_Preview holds the only reference to the buffer.
                ReadImage = null;

                m_Preview.SetSnapInfo(1);
                // Setting this flag last means the preview sees a complete set of buffer, size and
                // scale-bar settings when it refreshes.
                m_Preview.m_bPreviewRefresh = true;
            }

            // The result list is refreshed even when no image was loaded, so it tracks the mark
            // channel regardless of file availability.
            RefreshListResult((Information.CHANNEL)m_nSelectMarkChannel);
        }
        /// <summary>
        /// Runs the same load-and-hand-off sequence as the parameterless overload.
        /// </summary>
        private void PreviewMarkImage(Information.AnalysisType analysisType)
        {
            int nSelectedWellIndex = GraphValue.m_DrawComponentInfo.GetSelectedWellIndex();
            int nSelectedMoveIndex = GraphValue.m_DrawComponentInfo.GetSelectedMoveIndex();

            string well = GraphValue.m_DrawComponentInfo.GetCurrentSeletedWellString();

            byte[] ReadImage = null;
            Size ImageSize = Size.Empty;

            LoadImage(out ReadImage, out ImageSize, well, nSelectedMoveIndex, m_nSelectMarkChannel, m_nImageSelectedIndex, true);

            ResultOption resultOption = m_ResultOption[m_nSelectMarkChannel];

            if (ReadImage != null)
            {
                m_Preview.m_PreviewImage = null;
                m_Preview.m_PreImageSize = new Size(ImageSize.Width, ImageSize.Height);
                m_Preview.m_PreviewImage = ReadImage;

                m_Preview.m_bScalebar = resultOption.m_bScaleBar;
                if (m_Preview.m_bScalebar)
                    m_Preview.m_ScaleColor = scaleColor[m_nSelectMarkChannel];

                ReadImage = null;

                m_Preview.SetSnapInfo(1);
                m_Preview.m_bPreviewRefresh = true;
            }

            RefreshListResult((Information.CHANNEL)m_nSelectMarkChannel);
        }

        #region User Function
        /// <summary>
        /// Handles a committed slider value, which counts from 1. Slider value 3 selects image
        /// index 2, loads that mark preview and shows "00002".
        /// </summary>
        private void CycleSliderSelectIndexChanged(int tag, int subtag, int nvalue)
        {
            m_Preview.m_bDisplaySize = false;


            // The index must be stored before PreviewMarkImage runs, because that method reads
            // m_nImageSelectedIndex.
            m_nImageSelectedIndex = nvalue - 1;
            SliderCycle.MoveToValue(nvalue);

            PreviewMarkImage();
            lblCurrCycleIndex.Text = m_nImageSelectedIndex.ToString("00000");
        }
        /// <summary>
        /// While the slider is being dragged only the label changes, so images are not reloaded for
        /// every intermediate value.
        /// </summary>
        private void CycleSliderMoveIndexChanged(int tag, int subtag, int nvalue)
        {
            m_Preview.m_bDisplaySize = false;

            lblCurrCycleIndex.Text = (nvalue - 1).ToString("00000");
        }
        #endregion

        #region Event Management - Change values for images
        private void ChangeImageEvent(object sender, MouseEventArgs e)
        {

        }
        #endregion
        private void chkIntensity_CheckedChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Opens the result folder for the selected well, point, raw channel and table row in
        /// Explorer. If the folder is missing, it tells the user whether results exist for the
        /// selection.
        /// </summary>
        private void btnSaveImage_MouseUp(object sender, MouseEventArgs e)
        {
            int nWell = GraphValue.m_DrawComponentInfo.GetSelectedWellIndex();
            int nPoint = GraphValue.m_DrawComponentInfo.GetSelectedMoveIndex();
            string well = GraphValue.m_DrawComponentInfo.GetCurrentSeletedWellString();
            // The point folder is named with a zero-padded five-digit index, so point 7 becomes
            // "POINT 00007".
            string mid = well + "\\POINT " + nPoint.ToString("00000");

            if (m_nSelectRawChannel == -1)
                return;

            // Channel 1 maps to GFP, 2 to RFP and 3 to DAPI, and any other non-negative value
            // falls back to BRIGHT.
            string pointPath = mid + "\\BRIGHT";
            if (m_nSelectRawChannel == 1)
                pointPath = mid + "\\GFP";
            else if (m_nSelectRawChannel == 2)
                pointPath = mid + "\\RFP";
            else if (m_nSelectRawChannel == 3)
                pointPath = mid + "\\DAPI";

            if (ListRawData.SelectedCells.Count <= 0)
                return;

            int nSelectIndex = ListRawData.SelectedCells[0].RowIndex;
            DataGridViewRow dr = ListRawData.Rows[nSelectIndex];
            int Cycle = 0;
            // If the Cycle cell does not parse, Cycle stays 0 and the first scan folder is used.
            int.TryParse(dr.Cells["Cycle"].Value.ToString(), out Cycle);

            string path = GraphValue.m_DrawComponentInfo.projectManager.getProjectPath();
            // Other analysis types add no analysis subfolder and open a path directly under the
            // project root.
            if (m_analysis == Information.AnalysisType.Scratch)
                path = path + "\\Project Analysis\\Scratch STAT";
            else if (m_analysis == Information.AnalysisType.Single_Spheroid)
                path = path + "\\Project Analysis\\Single Spheroid";
            path = path + "\\" + pointPath;

            // Scan projects keep one folder per cycle, numbered from 1, so Cycle 4 opens "SCAN
            // 00005".
            if (GraphValue.m_DrawComponentInfo.projectManager.ProjectInfo.m_bScan)
                path = path + "\\SCAN " + (Cycle + 1).ToString("00000");

            if (Directory.Exists(path))
                System.Diagnostics.Process.Start("explorer.exe", "\"" + path.Replace("\"", "") + "\"");
            else
            {
                string message = null;
                bool bExist = false;
                if (well != null)
                {
                    // Analysis values only count as existing when the well, value type, channel
                    // and current y-axis type each have entries.
                    if (GraphValue.m_AnalysisValues.ContainsKey(well))
                        if (GraphValue.m_AnalysisValues[well].Values.ContainsKey(m_ValueType))
                            if (GraphValue.m_AnalysisValues[well].Values.ContainsKey(m_ValueType))
                                if (GraphValue.m_AnalysisValues[well].Values[m_ValueType].WellValue.Count[m_nSelectRawChannel] != null &&
                                    GraphValue.m_AnalysisValues[well].Values[m_ValueType].WellValue.Count[m_nSelectRawChannel].Count > 0 &&
                                    GraphValue.m_AnalysisValues[well].Values[m_ValueType].WellValue.Count[m_nSelectRawChannel].ContainsKey(GraphValue.m_Unit.m_YAxisType) &&
                                    GraphValue.m_AnalysisValues[well].Values[m_ValueType].WellValue.Count[m_nSelectRawChannel][GraphValue.m_Unit.m_YAxisType].Count > 0)
                                {
                                    bExist = true;
                                }
                }
                // When values exist, the folder is missing despite a completed analysis. Otherwise
                // the user is asked to run the analysis first.
                if (bExist)
                {
                    message = "Result image not found.";
                }
                else
                {
                    message = "Try the analysis first to open the resulting image.";
                }

                m_MessageClass.ShowAlertMessage(message, false, true, false);
            }
        }

        /// <summary>
        /// Rebuilds the value-type list from the unit's view types. For single-spheroid analysis
        /// with channel 0, the INTENSITY entry is removed, which shifts every later entry down one
        /// slot. cmbValueType_SelectedIndexChanged reverses that shift.
        /// </summary>
        private void ChangeValueTypeItemByChannel()
        {
            cmbValueType.Items.Clear();
            cmbValueType.Items.AddRange(GraphValue.m_Unit.GetViewTypeStrings());

            if (m_analysis == Information.AnalysisType.Single_Spheroid)
            {
                int nSelectch = 0;
                if (chkRawDataAverage.SelectedIndex == 0)
                    nSelectch = m_nSelectWellChannel;
                else if (chkRawDataAverage.SelectedIndex == 1)
                    nSelectch = m_nSelectWellChannel;
                else if (chkRawDataAverage.SelectedIndex == 2)
                    nSelectch = m_nSelectWellChannel;

                if (nSelectch == 0)
                {
                    cmbValueType.Items.RemoveAt(PlateMap.INTENSITY);

                    // If intensity was selected it is no longer listed, so the selection moves to
                    // the first entry.
                    if (m_ValueType != -1 && m_ValueType == PlateMap.INTENSITY)
                    {
                        cmbValueType.SelectedIndex = 0;
                    }
                }
            }
        }
        /// <summary>
        /// Stores the chosen value type, rebuilds both unit combos for it, applies the first unit,
        /// refreshes the plate, chart and raw list, and enables or disables the unit controls.
        /// </summary>
        private void cmbValueType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the item list fires this handler with index -1, which is ignored.
            if (cmbValueType.SelectedIndex < 0)
                return;

            m_ValueType = cmbValueType.SelectedIndex;

            if (m_analysis == Information.AnalysisType.Single_Spheroid)
            {
                int nSelectch = 0;
                if (chkRawDataAverage.SelectedIndex == 0)
                    nSelectch = m_nSelectWellChannel;
                else if (chkRawDataAverage.SelectedIndex == 1)
                    nSelectch = m_nSelectWellChannel;
                else if (chkRawDataAverage.SelectedIndex == 2)
                    nSelectch = m_nSelectWellChannel;

                // Undoes the shift from the removed INTENSITY entry. If INTENSITY is k, combo
                // index k now shows the type stored as k+1, so m_ValueType becomes k+1.
                if (nSelectch == 0 && m_ValueType >= PlateMap.INTENSITY)
                    m_ValueType++;
            }


            string[] arrayTypeStrings = GraphValue.m_Unit.GetYaxisStrings(m_ValueType);
            cmbRawDataUnitType.Items.Clear();
            cmbRawDataUnitType.Items.AddRange(arrayTypeStrings);
            // Both unit combos are reset to their first entry because the unit list differs for
            // each value type.
            cmbRawDataUnitType.SelectedIndex = 0;

            cmbWellGraphUnitType.Items.Clear();
            cmbWellGraphUnitType.Items.AddRange(arrayTypeStrings);
            cmbWellGraphUnitType.SelectedIndex = 0;

            // The unit is applied before the refresh calls below, so they draw with the new unit.
            GraphValue.m_Unit.SetUnit(cmbRawDataUnitType.SelectedIndex);

            RefreshPlateCellImage();
            RefreshPlateImage();
            UpdateWellChart();
            UpdateChartTitles();
            ReadRawDataList();

            if (m_analysis == Information.AnalysisType.Single_Spheroid)
            {
                // Intensity and circularity values do not use these unit and y-axis interval
                // controls in spheroid analysis, so the controls are disabled for them.
                bool bEnable = m_ValueType != PlateMap.INTENSITY && m_ValueType != PlateMap.CIRCULARITY;

                panUnit.Enabled = bEnable;
                panRawDataType.Enabled = bEnable;

                cmbWellGraphUnitType.Enabled = bEnable;
                btnYaxisType.SetImageEnable(bEnable);
                txtSetIntervalYaxis.Enabled = bEnable;
                btnSetIntervalYaxis.Enabled = bEnable;
                btnDefaultIntervalYaxis.SetImageEnable(bEnable);
            }
            else
            {
                // Scratch analysis always keeps the unit controls enabled, and other analyses
                // disable them only for intensity.
                if (m_analysis == Information.AnalysisType.Scratch)
                {
                    panUnit.Enabled = true;
                    panRawDataType.Enabled = true;
                }
                else
                {
                    if (m_ValueType == PlateMap.INTENSITY)
                    {
                        panUnit.Enabled = false;
                        panRawDataType.Enabled = false;
                    }
                    else
                    {
                        panUnit.Enabled = true;
                        panRawDataType.Enabled = true;
                    }
                }
            }
        }
        /// <summary>
        /// Lets the user pick an overlay colour for the clicked button. The colour is stored for
        /// the current mark channel only and then redrawn by PreviewMarkImage.
        /// </summary>
        private void btnMarkColor_MouseUp(object sender, MouseEventArgs e)
        {
            colordialog.AllowFullOpen = true;
            colordialog.AnyColor = true;
            colordialog.FullOpen = true;
            if (colordialog.ShowDialog(this) == DialogResult.OK)
            {
                ((Button)sender).BackColor = colordialog.Color;
                ((Button)sender).ForeColor = colordialog.Color;

                // Colour slots are chosen by analysis type, so a button from the other analysis's
                // set changes no overlay colour.
                if (m_analysis == Information.AnalysisType.Scratch)
                {
                    if (sender.Equals(btnInitialWoundLine))
                        iwlColor[m_nSelectMarkChannel] = colordialog.Color;
                    else if (sender.Equals(btnInitialWoundAreaMark))
                        iwmColor[m_nSelectMarkChannel] = colordialog.Color;
                    else if (sender.Equals(btnWoundAreaMark))
                        wamColor[m_nSelectMarkChannel] = colordialog.Color;
                    else if (sender.Equals(btnWoundConfluenceMark))
                        wcmColor[m_nSelectMarkChannel] = colordialog.Color;
                    else if (sender.Equals(btnCellConfluenceMark))
                        ccmColor[m_nSelectMarkChannel] = colordialog.Color;
                }
                else if (m_analysis == Information.AnalysisType.Single_Spheroid)
                {
                    if (sender.Equals(btnPerimeterLineMark))
                        plmColor[m_nSelectMarkChannel] = colordialog.Color;
                    else if (sender.Equals(btnSpheroidAreaMark))
                        samColor[m_nSelectMarkChannel] = colordialog.Color;
                }

                // The scale bar colour is handled outside the analysis branches, so it applies to
                // every analysis type.
                if (sender.Equals(btnScaleBar))
                    scaleColor[m_nSelectMarkChannel] = colordialog.Color;

                // Redraws the mark preview so the new colour shows at once.
                PreviewMarkImage(); 
            }
        }
    }
}

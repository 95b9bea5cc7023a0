/*
 * Holds the data form's view modes, a video-loading entry point, a helper that hides the export
 * panel and calls SetImageLock(false) on its button, and delegate signatures for image-list,
 * bitmap-preview, directory-load and time-lapse-refresh calls.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Imaging;

using OpenCvSharp;

using Microsoft.DirectX.AudioVideoPlayback;

namespace JuLIStage
{
    public partial class FormData : Form
    {
        enum VIEWMODE
        {
            /// <summary>
            /// TIMELAPSE has the same value as IMAGE, so the two compare equal and cannot both be
            /// case labels in one switch.
            /// </summary>
            IMAGE, GRAPH, CONFLUENCETABLE,
            // The data tab shows a time-lapse in its image view; the overlays drawn for TIMELAPSE belong to it.
            TIMELAPSE = IMAGE
        }




        private void LoadAndPlayVideo()
        {
            LoadVideo();
        }
        private void HideDataExport()
        {
            if (panDataExport.Visible == true) panDataExport.Visible = false;
            btnDataExport.SetImageLock(false);
        }




        #region "Draw Picturebox"
        delegate int ASyncGetImageListCount();
        delegate int ASyncGetImageListSelectIndex();
        delegate void ASyncImageListSelectIndex(int nIndex);

        private delegate void DelegatePreviewForBitmap(Bitmap bitmap);

        delegate void DelegateLoadDirectoryThread(object objects);
        delegate void DelegateTimelapseImageRefresh();
        #endregion

    }
}

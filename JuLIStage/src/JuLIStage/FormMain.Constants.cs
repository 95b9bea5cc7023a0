/*
 * Holds constants shared by the main form: a camera-reset outcome enum whose OK, Success and NONE
 * aliases all equal SUCCESSED (0), a private time-lapse setting kind, step sizes and frame rates,
 * and output image sizes derived from the camera resolution.
 */
#region NameSpaces

using System.IO.Ports;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;





using OpenCvSharp;
using OpenCvSharp.CPlusPlus;

#endregion

namespace JuLIStage
{
    public partial class FormMain : Form
    {
        public enum CameraResetResult
        {
            SUCCESSED = 0, // 0 카메라 동작후 정상
            FAILED, // 1 카메라 동작 이상
            PROCESSED,// 2 카메라 리셋 중복
            // Other names the callers use for a reset that left the camera running.
            OK = SUCCESSED,
            Success = SUCCESSED,
            NONE = SUCCESSED
        }
        /// <summary>
        /// Private, so only FormMain code uses it; None (0) is also the value of an unset field of
        /// this type.
        /// </summary>
        private enum TimeLapseTimeType
        {
            None = 0,
            TotalTime = 1,
            Interval = 2,
            Cycle = 3,
        }
        public static int RealMovieQualityFPS = 5;
        public static int RealMovieSpeedFPS = 10;
        public static int MinStep = 5;
        public static int MidStep = 50;
        public static int MaxStep = 150;
        private static int JOYSTIC_STEP = 1000;
        public static readonly Size StitchResolution = new Size(CAMERA.CameraResolution.Width, CAMERA.CameraResolution.Height);
        public static readonly Size AllImageResolution = new Size(CAMERA.CameraResolution.Width, CAMERA.CameraResolution.Height);
        /// <summary>
        /// Shifting left by one doubles each side, so a 640x480 camera gives 1280x960.
        /// </summary>
        public static readonly Size AllGraphResolution = new Size(CAMERA.CameraResolution.Width <<1, CAMERA.CameraResolution.Height<<1);
    }
}

using System.Threading;

namespace JuLIStage
{
    // The members of ClassFunctions that talk to the controller through SERIAL; built with SERIAL.cs.
    public partial class ClassFunctions
    {
        /// <summary>
        /// Asks the controller for the stage position; with bWait, waits up to 3 s for the answer.
        /// False when none came; point is the position SERIAL holds.
        /// </summary>
        public static bool StagePositionRead(SERIAL serial, bool bResponse, bool bWait, out PLATEPOINT point)
        {
            serial.StagePositionReadRequest(bResponse);
            for (int i = 0; bWait && i < 300 && !serial.m_ResponseStatus.m_bStagePositionReadReponse; i++)
                Thread.Sleep(10);
            point = new PLATEPOINT { X = serial.m_StagePosition.X, Y = serial.m_StagePosition.Y, Z = serial.m_StagePosition.Z };
            return !bWait || serial.m_ResponseStatus.m_bStagePositionReadReponse;
        }

        public static bool StagePositionRead(SERIAL serial, bool bResponse, out PLATEPOINT point)
        {
            return StagePositionRead(serial, bResponse, true, out point);
        }

        /// <summary>
        /// Has the controller reset the camera and waits up to nSeconds for it to say so.
        /// </summary>
        public static bool CameraReset(SERIAL serial, int nSeconds)
        {
            serial.CameraResetRequest();
            for (int i = 0; i < nSeconds * 100 && !serial.m_ResponseStatus.m_bCameraReset; i++)
                Thread.Sleep(10);
            return serial.m_ResponseStatus.m_bCameraReset;
        }
    }
}

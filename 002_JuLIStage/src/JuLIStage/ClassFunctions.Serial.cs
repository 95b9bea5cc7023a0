using System;
using System.Threading;

namespace JuLIStage
{
    // The members of ClassFunctions that work through SERIAL; this file is built with SERIAL.cs.
    public partial class ClassFunctions
    {
        /// <summary>
        /// Asks the device for the stage position. With bWait it waits up to 3 s for the answer and
        /// returns whether it came. The point is always set, to the position SERIAL holds (the
        /// answer's, or the last one known).
        /// </summary>
        public static bool StagePositionRead(SERIAL serial, bool bResponse, bool bWait, out PLATEPOINT point)
        {
            bool res = serial.GetSerialStatus();
            if (res)
            {
                serial.StagePositionReadRequest(bResponse);
                DateTime start = DateTime.Now;
                while (bWait && !serial.m_ResponseStatus.m_bStagePositionReadReponse)
                {
                    Thread.Sleep(10);
                    if (DateTime.Now.Subtract(start).TotalSeconds >= 3)
                    {
                        res = false;
                        break;
                    }
                }
            }
            point = new PLATEPOINT();
            point.X = serial.m_StagePosition.X;
            point.Y = serial.m_StagePosition.Y;
            point.Z = serial.m_StagePosition.Z;
            return res;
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

/*
 * Declares the small enums and the DELEGATE callback set that the main program shares with its
 * serial, camera, autofocus and form code. DELEGATE is a partial class, and Global.Stage.cs adds
 * the stage callbacks to it. Every field starts null, and the main window assigns the ones it
 * handles before handing the instance on. Callees invoke a field to reach back into the window and
 * guard against one that was never set, as FormSetTime does with GetCaption. The JuLIStage
 * namespace adds an enum tied to DPHASEOPTION and an extension method over image formats.
 */
using System;
using System.Windows.Forms;
using JuLIStage;

// The main program names STATLibrary's namespace Information as Global (GlobalUsings.cs); these are
// the members of it that only the main program uses.
namespace Information
{
    // What DeviceinformationCheck returns.
    public enum RETURN : int
    {
        /// <summary>
        /// The explicit 0 makes OK the default value, so an unassigned RETURN reads as OK; CANCEL
        /// and NG follow as 1 and 2.
        /// </summary>
        OK = 0,
        CANCEL,
        NG
    }

    // Retry counts and point indexes handed to STAGEMOVETHREADINFO.SetMoveInfo.
    public enum STAGEMOVE_RETURN : int
    {
        /// <summary>
        /// The number is the value handed on, so renumbering it changes what SetMoveInfo receives,
        /// not only a name.
        /// </summary>
        SERIAL_RESPONSE = 2
    }

    public enum MOVETHREADINFO : int
    {
        /// <summary>
        /// Zero is the default of any enum field, so an unset MOVETHREADINFO reads as FirstGoin.
        /// </summary>
        FirstGoin = 0
    }

    public enum AUTOPLATEPROCESS : int
    {
        /// <summary>
        /// This is also the default value, so a freshly created AUTOPLATEPROCESS field means Stop.
        /// </summary>
        Stop = 0
    }

    // Index of the protocol option buttons (FormMain.m_OptionButton).
    public enum OPTIONMODE : int
    {
        /// <summary>
        /// Index 0 into m_OptionButton; as the default value, an unset mode selects this button.
        /// </summary>
        STANDARD = 0
    }

    // CAMERASETVALUE.DPHASE: 0 leaves the bright-field image as it is.
    public enum DPHASEOPTION : int
    {
        /// <summary>
        /// OPTIONACTION.OPTION_OFF takes its value from here, so the two stay equal.
        /// </summary>
        NONE = 0
    }

    /// <summary>
    /// The callbacks the main window hands to SERIAL, CAMERA, AUTOFOCUS and the forms it opens.
    /// </summary>
    public partial class DELEGATE
    {
        public delegate void DelegatePrintLog(string log);
        public delegate void DelegateSerialLog(string msg);
        public delegate string DelegateGetCaption(ClassLanguagePack.KEY key);
        public delegate ClassLanguagePack DelegateGetLanguagePack();
        /// <summary>
        /// The defaults belong to the delegate type and apply to every call made through
        /// ShowAlertMessage, whatever defaults the target method declares. A call with only the
        /// text passes bOK true and every other flag false.
        /// </summary>
        public delegate DialogResult DelegateShowAlertMessage(string strAlert, bool bStep = false, bool bOK = true, bool bCancel = false, bool bAbort = false, bool bResizeMessageFont = false, bool bResizeButtonFont = false, bool bTopMost = false, string strOK = "OK", string strCancel = "Cancel", string strAbort = "Abort");
        public delegate void DelegateHideAlertMessage(bool bWait, DialogResult result = DialogResult.OK);
        /// <summary>
        /// The first five arguments are required, and both step counts default to 0.
        /// </summary>
        public delegate DialogResult DelegateShowProgressMessage(string strAlert, bool bStep, bool bSubStep, bool bOK, bool bCancel, bool bAbort = false, long ProgessMessageSubStep = 0, long ProgessMessageMainStep = 0, bool bProcessKeyEventCheck = false);
        public delegate void DelegateHideProgressMessage(bool bWait, DialogResult result = DialogResult.OK);
        public delegate void DelegateChangeProgressMessage(string message);
        public delegate void DelegateChangeProgressMessageStep(int nMainIndex, int nSubIndex, int nSubStep);
        public delegate bool DelegateProgessMessageCancel();
        public delegate IntPtr DelegateProgessMessageHandle();
        public delegate DialogResult DelegateShowDialogProgress();
        public delegate void DelegateHideProgress(bool bProgressStop = false);
        public delegate bool DelegatActivationStatus(int nSeries);
        public delegate void DelegateAlertActivationStatus();
        public delegate void DelegateDoActivate(int nSeries, string key, bool bActivate = true);
        public delegate void DelegateChangeTimelapseThreadStatus(bool bMainPreview = false);
        public delegate void DelegatePlayTimeLapse();
        public delegate void DelegateStopTimeLapse(bool bMessage1, bool bMessage2 = true);
        public delegate bool DelegateTimelapsePauseCheck();
        public delegate bool DelegateCameraStatusCheck();
        public delegate void DelegateConnectionFail();
        public delegate void DelegateSetFirmwareVersion(string ver);
        public delegate void DelegateReadSerialNo(string no);
        public delegate void DelegateStageInitialStatus(byte status);
        public delegate void DelegateStagePulseComplete();
        public delegate void DelegateStageMoveError(byte axis, byte error);
        public delegate void DelegateOccurLimitSensorError(byte axis, byte sensor, bool bWarning);
        public delegate void DelegateOccurFilterError();
        public delegate void DelegateGetMotorProfile();
        public delegate void DelegateReadDistance(ushort distance);
        public delegate void DelegateFilterProfileRead(byte speed, short accelate, short reduction);
        public delegate void DelegateFilterStrokeRead(FILTERSTOKE_DIRECTION direction, short value);
        public delegate void DelegateDeviceReadTemp(short temp, short hum);
        public delegate void DelegateHeatingReadTemp(short x_temp, short y_temp, short z_temp);
        public delegate void DelegateHeatingReadStatus(short x_temp, short x_percent, short y_temp, short y_percent, short z_temp, short z_percent);
        public delegate void DelegateHeatingReadyStatus(bool bReady);
        public delegate void DelegateHeatingReadVersion(string ver);

        /// <summary>
        /// Every field is null until assigned, so invoking one the main window left unset throws
        /// NullReferenceException unless the caller uses ?.Invoke.
        /// </summary>
        public DelegatePrintLog PrintLog;
        public DelegateSerialLog SerialLog;
        /// <summary>
        /// SerialError and CameraTestLog reuse the serial-log signature but are separate fields, so
        /// each can point to a different target.
        /// </summary>
        public DelegateSerialLog SerialError;
        public DelegateSerialLog CameraTestLog;
        public DelegateGetCaption GetCaption;
        public DelegateGetLanguagePack GetLanguagePack;
        public DelegateShowAlertMessage ShowAlertMessage;
        public DelegateHideAlertMessage HideAlertMessage;
        public DelegateShowProgressMessage ShowProgressMessage;
        public DelegateHideProgressMessage HideProgressMessage;
        public DelegateChangeProgressMessage ChangeProgressMessage;
        public DelegateChangeProgressMessageStep ChangeProgressMessageStep;
        public DelegateProgessMessageCancel ProgessMessageCancel;
        public DelegateProgessMessageHandle ProgessMessageHandle;
        public DelegateShowDialogProgress ShowDialogProgress;
        public DelegateHideProgress HideProgress;
        public DelegatActivationStatus ActivationStatus;
        public DelegateAlertActivationStatus AlertActivationStatus;
        public DelegateDoActivate DoActivation;
        public DelegateChangeTimelapseThreadStatus ChangeTimelapseThreadStatus;
        public DelegatePlayTimeLapse PlayTimeLapse;
        public DelegateStopTimeLapse StopTimeLapse;
        public DelegateTimelapsePauseCheck TimelapsePauseCheck;
        public DelegateCameraStatusCheck CameraStatusCheck;
        public DelegateConnectionFail ConnectionFail;
        public DelegateSetFirmwareVersion SetFirmwareVersion;
        public DelegateReadSerialNo ReadSerialNo;
        public DelegateStageInitialStatus StageInitialStatus;
        public DelegateStagePulseComplete StagePulseComplete;
        public DelegateStageMoveError StageMoveError;
        public DelegateOccurLimitSensorError OccurLimitSensorError;
        public DelegateOccurFilterError OccurFilterError;
        public DelegateGetMotorProfile GetMotorProfile;
        /// <summary>
        /// Long and short readings share one signature; the field, not the type, tells the two
        /// apart.
        /// </summary>
        public DelegateReadDistance ReadLongDistance;
        public DelegateReadDistance ReadShortDistance;
        public DelegateFilterProfileRead FilterProfileRead;
        public DelegateFilterStrokeRead FilterStrokeRead;
        public DelegateDeviceReadTemp DeviceReadTemp;
        public DelegateHeatingReadTemp HeatingReadTemp;
        public DelegateHeatingReadStatus HeatingReadStatus;
        public DelegateHeatingReadyStatus HeatingReadyStatus;
        public DelegateHeatingReadVersion HeatingReadVersion;
    }
}

namespace JuLIStage
{
    // FormMain's name for DPHASEOPTION (a camera setting's DPHASE of 0 draws no phase image).
    public enum OPTIONACTION : int
    {
        /// <summary>
        /// Equal to DPHASEOPTION.NONE, which is 0, so casting between the two enums keeps the off
        /// setting.
        /// </summary>
        OPTION_OFF = Global.DPHASEOPTION.NONE
    }

    // The main program's form of IMAGEFORMATSTRING.GetImageFormatString (format.GetImageFormatString()).
    public static class IMAGEFORMATEXTENSION
    {
        /// <summary>
        /// Only forwards to IMAGEFORMATSTRING, so image-format strings are decided there.
        /// </summary>
        public static string GetImageFormatString(this Global.IMAGEFORMAT format)
        {
            return Global.IMAGEFORMATSTRING.GetImageFormatString(format);
        }
    }
}

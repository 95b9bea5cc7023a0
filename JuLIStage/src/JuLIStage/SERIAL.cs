using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

namespace JuLIStage
{
    /// <summary>
    /// One instance owns one port, both rings, the parser state and every request/response pair.
    /// Ring ownership is split by index: the reader thread advances m_ReadFront and the parser
    /// advances m_ReadRear; SendQueue callers advance m_WriteFront and the writer advances
    /// m_WriteRear. The fields are plain members read and written from the caller's thread and the
    /// three worker threads.
    /// </summary>
    public class SERIAL
    {
        /// <summary>
        /// Opens every frame: Packet's constructor puts it first, and the parser throws away
        /// incoming bytes one at a time until it meets this value.
        /// </summary>
        public const byte STX = 0x24; // '$'
        /// <summary>
        /// Closes every frame. A reply whose byte after the checksum is anything else is dropped
        /// without a log line and the parser goes back to searching for STX.
        /// </summary>
        public const byte ETX = 0x26; // '&'

        /// <summary>
        /// Default type byte of outgoing packets, set by the Packet constructor. Many requests also
        /// set DataType to 'C' by hand, which is the same value.
        /// </summary>
        public const byte CMD_DATA = 0x43; // 'C'  

        /// <summary>
        /// Every reply must carry this as its third data byte (m_Data[2]); CheckReadData discards
        /// any frame that does not, before checksum and ETX are examined.
        /// </summary>
        public const byte ACK_DATA = 0x41; // 'A'

        /// <summary>
        /// Parser stages in wire order. m_Step keeps the current stage between calls, so a frame
        /// that arrives split over several reads is finished where it stopped instead of being
        /// restarted.
        /// </summary>
        private enum READSTEP
        {
            STX,
            LEN,
            DATA,
            CHK,
            ETX
        }

        /// <summary>
        /// Module id, the first data byte of every frame in both directions; DataProcess switches
        /// on it first. The values are ASCII letters, so FAN is 'C' and FIRMWARE is 'D' here, which
        /// do not match their names' initials.
        /// </summary>
        private enum DEVICEID : byte
        {
            LED = (byte)'L',
            MOTOR = (byte)'M',
            FAN = (byte)'C',
            FIRMWARE = (byte)'D',
            STAGE = (byte)'E',
            FILTER = (byte)'F',
            SELFDIAGNOSIS = (byte)'S',
            CAMERADRIVER = (byte)'B',
            LAST_CONTROL = (byte)'R',
            HEATINGMODULE = (byte)'H',
        };

        /// <summary>
        /// LED sub bytes. LedPowerRequest maps imaging channels onto them, and DataProcess sends
        /// replies with sub 'S' (UV) to UVControlReponse and every other LED sub to
        /// LedPowerReponse.
        /// </summary>
        public enum LED : byte
        {
            WHITE = (byte)'W',
            GREEN = (byte)'G',
            BLUE  = (byte)'B',
            DAPI = (byte)'U',
            UV = (byte)'S',
        }

        /// <summary>
        /// Focus motor sub bytes: UP and DOWN carry a pulse count, F_SENSOR and R_SENSOR query a
        /// sensor, SPEED and INIT carry a speed byte or an Int32.
        /// </summary>
        public enum MOTOR : byte
        {
            DIRECTION = (byte)'d',
            UP = (byte)'+',   //down to up
            DOWN = (byte)'-', //up to down
            F_SENSOR = (byte)'F',
            R_SENSOR = (byte)'R',
            SPEED = (byte)'S',
            INIT = (byte)'I',
        }

        /// <summary>
        /// Fan sub bytes; FanControlRequest maps its number 0 to ALL and 1 to 4 to A to D.
        /// </summary>
        private enum FAN : byte
        {
            ALL = (byte)'a',
            A = (byte)'1',
            B = (byte)'2',
            C = (byte)'3',
            D = (byte)'4'
        };

        /// <summary>
        /// Filter codes serve several roles: GFP/RFP/DAPI are position letters in requests and
        /// replies, MOVE/READ/ERROR/INIT are sub bytes, and STROKE/DISTANCE_* are payload codes.
        /// STROKE and DISTANCE_SHORT share 'S', so comparing against either one matches both.
        /// </summary>
        public enum FILTER : byte
        {
            GFP = (byte)'U',
            RFP = (byte)'G',
            DAPI = (byte)'R',
            MOVE = (byte)'M',
            READ = (byte)'r',
            WRITE = (byte)'w',
            ERROR = (byte)'E',
            INIT = (byte)'I',
            STROKE = (byte)'S',
            DISTANCE = (byte)'D',
            DISTANCE_SHORT = (byte)'S',
            DISTANCE_LONG = (byte)'L',
        }

        /// <summary>
        /// Firmware sub bytes; CAMERA and READ also appear as payload bytes in the booting-check
        /// and serial-number requests.
        /// </summary>
        private enum FIRMWARE : byte
        {
            VERSION = (byte)'V',
            SERIAL = (byte)'S',
            CAMERA = (byte)'C',
            READ = (byte)'r',
            RESET = (byte)'R'
        }

        /// <summary>
        /// Stage codes appear both as the sub byte (axis letters 'X', 'Y', 'Z', 'F' and command
        /// letters) and as the first payload byte of replies. Several members share a value: READ
        /// and XY_FILTER are 'C', ZERO and Z_DETAIL are 'Z', F_DETAIL, FILTER and FRONT_SENSOR are
        /// 'F', XYZ_FILTER and LOG_RESPONSE are 'D'. That is why STAGE.ZERO is used as the Z axis
        /// throughout.
        /// </summary>
        public enum STAGE : byte
        {
            ZERO = (byte)'Z',
            READ = (byte)'C',
            POINT_SET = (byte)'S',
            INFO = (byte)'I',
            INIT = (byte)'i',

            XY_FILTER = (byte)'C',
            XY_FILTER_INIT = (byte)'c',
            XYZ_FILTER = (byte)'D',
            XYZ_FILTER_INIT = (byte)'d',

            X_MOVE = (byte)'x',
            Y_MOVE = (byte)'y',
            Z_MOVE = (byte)'z',
            XY_MOVE = (byte)'a',
            XYZ_MOVE = (byte)'b',
            X_DETAIL = (byte)'X',
            Y_DETAIL = (byte)'Y',
            Z_DETAIL = (byte)'Z',
            F_DETAIL = (byte)'F',
            XY_DETAIL = (byte)'A',
            XYZ_DETAIL = (byte)'B',
            POINT_MOVE = (byte)'m',
            HOLDING_STATUS = (byte)'P',
            STAGEINIT = (byte)'W',
            INIT_READ = (byte)'r',
            FILTER = (byte)'F',
            MOTION = (byte)'M',
            FRONT_SENSOR = (byte)'F',
            REAR_SENSOR = (byte)'R',
            ERROR = (byte)'E',
            HOLDING = (byte)'H',
            LOG_RESPONSE = (byte)'D',
            STOP = (byte)'Q'
        }

        /// <summary>
        /// ASCII on/off bytes sent as the single payload byte of fan requests.
        /// </summary>
        private enum CONTROL : byte
        {
            ON = (byte)'1',
            OFF = (byte)'0'
        }

        public enum CAMERADRIVER : byte
        {
            OFF = (byte)'0',
            ON = (byte)'1',
            RESET = (byte)'2'
        }
        
        /// <summary>
        /// What DeviceinformationCheck returns for a device whose serial and firmware answered.
        /// </summary>
        public enum ResponseDevice : int
        {
            CORRECT_INFORMATION = (int)Global.RETURN.OK,
        }

        /// <summary>
        /// State of a firmware reboot handshake; FirmwareRebootReponse writes REBOOT_ACK or
        /// REBOOT_NAK into m_DownStep from the reply byte.
        /// </summary>
        public enum DOWNLOADSTEP : byte
        {
            START = 0,
            REBOOT_ACK,
            REBOOT_NAK,
            DATATRANSFER_STRAT,
        }

        /// <summary>
        /// Heating sub bytes used by DataProcess to route heating replies; the heating request
        /// methods write their sub bytes as hex literals with their own comments.
        /// </summary>
        public enum HEATINGMODULE : byte
        {
            READY = (byte)'R',
            HEATING = (byte)'T',
            WRITESET = (byte)'w',
            READSET = (byte)'r',
            TEMP = (byte)'m',
            VERSION = (byte)'V',
        }

        /// <summary>
        /// Self-diagnosis sub bytes. ACKSIGNAL and SYSTEMERROR are also read under the LAST_CONTROL
        /// module, where they route acknowledgements and error reports.
        /// </summary>
        private enum SELFDIAGNOSIS : byte
        {
            SYSTEMERROR = (byte)'E',
            SYSTEMCHECK = (byte)'D',
            TEM_HUM = (byte)'T',
            LED = (byte)'L',
            FAN = (byte)'F',
            PHOTO = (byte)'P',
            BOOTINGCHECK = (byte)'B',
            ACKSIGNAL = (byte)'A',
            COMM_ENABLE = (byte)'U',
        }

        /// <summary>
        /// Pass/fail byte of self-diagnosis results. The result setters compare against OK only, so
        /// any byte other than '1' is recorded as a failure.
        /// </summary>
        private enum RESULT : byte
        {
            OK = (byte)'1',
            FAIL = (byte)'0'
        };

        //GET SELF-DIAGNOSIS RESULT
        public class SELFDIAGNOSIS_STATUS
        {
            /// <summary>
            /// Results of the last self-diagnosis, one bool per LED, fan and photo sensor, all
            /// false until a reply sets them.
            /// </summary>
            private bool m_WhiteLED = false;
            private bool m_GreenLED = false;
            private bool m_BlueLED = false;
            private bool m_Fan1 = false;
            private bool m_Fan2 = false;
            private bool m_Fan3 = false;
            private bool m_Fan4 = false;
            private bool m_FrontSensor = false;
            private bool m_RearSensor = false;

            /// <summary>
            /// Counts result setters called since SystemCheck was last set to true. It is compared
            /// with nDevice by equality, so after the ninth result clears m_bSystemCheck a tenth
            /// one (count 10) changes nothing until SystemCheck = true resets the count.
            /// </summary>
            private int nDeviceCheck;
            private int nDevice;

            private bool m_bSystemCheck;

            public SELFDIAGNOSIS_STATUS()
            {
                m_bSystemCheck = false;
                // Nine matches the result properties: three LEDs, four fans and two sensors.
                nDevice = 9;
                nDeviceCheck = 0;
            }

            /// <summary>
            /// Setting true starts a new round by zeroing the counter; setting false leaves the
            /// counter where it was.
            /// </summary>
            public bool SystemCheck
            {
                get { return m_bSystemCheck; }
                set 
                {
                    m_bSystemCheck = value;
                    if (m_bSystemCheck)
                    {
                        nDeviceCheck = 0;
                    }
                }
            }

            public bool WhiteLED
            {
                get { return m_WhiteLED; }
                set
                {
                    m_WhiteLED = value;
                    // Pre-increment then compare: whichever setter brings the count to nDevice
                    // clears m_bSystemCheck, so the order of replies does not matter, but setting
                    // one property twice in a round counts twice. All nine setters below follow
                    // this pattern.
                    if (++nDeviceCheck == nDevice)
                    {
                        m_bSystemCheck = false;
                    }
                }
            }

            public bool GreenLED
            {
                get { return m_GreenLED; }
                set
                {
                    m_GreenLED = value;
                    if (++nDeviceCheck == nDevice)
                    {
                        m_bSystemCheck = false;
                    }
                }
            }

            public bool BlueLED
            {
                get { return m_BlueLED; }
                set
                {
                    m_BlueLED = value;
                    if (++nDeviceCheck == nDevice)
                    {
                        m_bSystemCheck = false;
                    }
                }
            }

            public bool Fan1
            {
                get { return m_Fan1; }
                set
                {
                    m_Fan1 = value;
                    if (++nDeviceCheck == nDevice)
                    {
                        m_bSystemCheck = false;
                    }
                }
            }

            public bool Fan2
            {
                get { return m_Fan2; }
                set
                {
                    m_Fan2 = value;
                    if (++nDeviceCheck == nDevice)
                    {
                        m_bSystemCheck = false;
                    }
                }
            }

            public bool Fan3
            {
                get { return m_Fan3; }
                set
                {
                    m_Fan3 = value;
                    if (++nDeviceCheck == nDevice)
                    {
                        m_bSystemCheck = false;
                    }
                }
            }

            public bool Fan4
            {
                get { return m_Fan4; }
                set
                {
                    m_Fan4 = value;
                    if (++nDeviceCheck == nDevice)
                    {
                        m_bSystemCheck = false;
                    }
                }
            }

            public bool FrontSensor
            {
                get { return m_FrontSensor; }
                set
                {
                    m_FrontSensor = value;
                    if (++nDeviceCheck == nDevice)
                    {
                        m_bSystemCheck = false;
                    }
                }
            }

            public bool RearSensor
            {
                get { return m_RearSensor; }
                set
                {
                    m_RearSensor = value;
                    if (++nDeviceCheck == nDevice)
                    {
                        m_bSystemCheck = false;
                    }
                }
            }
        }

        /// <summary>
        /// Decoded stage log: one StageMoveAxisInfo per axis plus the filter byte, filled by
        /// StageLogReponse on the parser thread. Filter stays 0 for log replies that carry no
        /// filter byte.
        /// </summary>
        [Serializable()]
        public class StageMoveInfo
        {
            public StageMoveAxisInfo AxisX = new StageMoveAxisInfo();
            public StageMoveAxisInfo AxisY = new StageMoveAxisInfo();
            public StageMoveAxisInfo AxisZ = new StageMoveAxisInfo();
            public Byte Filter;
            public StageMoveInfo()
            {
                AxisX = new StageMoveAxisInfo();
                AxisY = new StageMoveAxisInfo();
                AxisZ = new StageMoveAxisInfo();
                Filter = 0;
            }

            /// <summary>
            /// Resets the existing axis objects in place instead of replacing them, so references
            /// to AxisX/AxisY/AxisZ held elsewhere stay attached to this record.
            /// </summary>
            public void Clear()
            {
                AxisX.Clear();
                AxisY.Clear();
                AxisZ.Clear();
                Filter = 0;
            }
        }

        /// <summary>
        /// One axis of a stage log record. SetInfo reads 41 bytes: direction (1), coordinate (4),
        /// motor signal count (4), 2 skipped bytes, encoder A signal (4), 1 skipped, backrush (4),
        /// 1 skipped, noise (4), 2 skipped, then the same 15 bytes for encoder B.
        /// </summary>
        [Serializable()]
        public class StageMoveAxisInfo
        {
            public char direction = 'x';
            public Int32 coordinate;
            public Int32 motorsignal_count;
            
            public Int32 encoderA_signal;                 
            public Int32 encoderA_backrush;
            public Int32 encoderA_noise;    
            
            public Int32 encoderB_signal;                 
            public Int32 encoderB_backrush;
            public Int32 encoderB_noise;

            public bool bused;

            public StageMoveAxisInfo()
            {
                this.Clear();
            }

            /// <summary>
            /// Reads one record starting at _index and returns the index just past it, which lets
            /// StageLogReponse chain calls: a record starting at 5 returns 46, the next starts
            /// there and returns 87. The four-byte values are decoded by ClassFunctions.IntToBytes.
            /// A buffer shorter than _index + 41 throws IndexOutOfRangeException.
            /// </summary>
            public int SetInfo(Byte[] data, int _index)
            {
                int index = _index;
                this.direction = (char)data[index++];
                this.coordinate = ClassFunctions.IntToBytes(data, index);
                index += 4;
                this.motorsignal_count = ClassFunctions.IntToBytes(data, index);
                index += 4;
                // The skipped bytes are read only to move index forward; their values are not
                // kept.
                Byte skip1 = data[index++];
                Byte skip2 = data[index++];

                this.encoderA_signal = ClassFunctions.IntToBytes(data, index);
                index += 4;
                Byte skip3 = data[index++];
                this.encoderA_backrush = ClassFunctions.IntToBytes(data, index);
                index += 4;
                Byte skip4 = data[index++];
                this.encoderA_noise = ClassFunctions.IntToBytes(data, index);
                index += 4;


                Byte skip5 = data[index++];
                Byte skip6 = data[index++];

                this.encoderB_signal = ClassFunctions.IntToBytes(data, index);
                index += 4;
                Byte skip7 = data[index++];
                this.encoderB_backrush = ClassFunctions.IntToBytes(data, index);
                index += 4;
                Byte skip8 = data[index++];
                this.encoderB_noise = ClassFunctions.IntToBytes(data, index);
                index += 4;

                return index;
            }

            /// <summary>
            /// Puts the record back to its cleared state; 'x' is the direction marker for an axis
            /// that has no data.
            /// </summary>
            public void Clear()
            {
                this.direction = 'x';
                this.coordinate = 0;
                this.motorsignal_count = 0;

                this.encoderA_signal = 0;
                this.encoderA_backrush = 0;
                this.encoderA_noise = 0;

                this.encoderB_signal = 0;
                this.encoderB_backrush = 0;
                this.encoderB_noise = 0;
            }

            /// <summary>
            /// MemberwiseClone gives a shallow copy, and since every field is a char, Int32 or
            /// bool, the copy shares nothing with the original.
            /// </summary>
            public object Clone()
            {
                StageMoveAxisInfo cloneAxisInfo = (StageMoveAxisInfo)this.MemberwiseClone();
                return cloneAxisInfo;
            }
        }

        /// <summary>
        /// Last decoded stage log; StageLogReponse overwrites it in place on each log reply.
        /// </summary>
        public StageMoveInfo m_StageMoveInfo = new StageMoveInfo();
        /// <summary>
        /// Created by StartSerialThread; null before the first start, which GetSerialStatus turns
        /// into "closed".
        /// </summary>
        public SerialPort m_SerialPort;
        /// <summary>
        /// Latest known stage coordinates, written by the position-read and move replies and passed
        /// to CheckStagePosition.
        /// </summary>
        public PLATEPOINT m_StagePosition = new PLATEPOINT();
        public SELFDIAGNOSIS_STATUS m_Selfdiagnosis = new SELFDIAGNOSIS_STATUS();
        /// <summary>
        /// Handshake state shared with callers: request methods clear a flag before queueing, the
        /// matching reply handler sets it, and a waiter polls it.
        /// </summary>
        public ResponseStatus m_ResponseStatus = new ResponseStatus();

        private Thread m_ReadDataThread;
        private Thread m_ReadDataCheckThread;
        private Thread m_WriteDataCheckThread;

        private string m_portName = "COM1";
        private int m_Baudrate = 9600;
        /// <summary>
        /// Loop flags for the reader, parser and writer threads. Each loop runs while its flag is
        /// true; the Start methods set a flag before starting its thread, and StopSerialThread
        /// clears all three.
        /// </summary>
        private bool m_bReadDataThread = false;
        private bool m_bReadDataCheckThread = false;
        private bool m_bWriteDataCheckThread = false;

        /// <summary>
        /// Device serial from the last serial-number reply, cut to 12 characters; the serial check
        /// and set requests reset it to null.
        /// </summary>
        public string m_DeviceSerial;

        /// <summary>
        /// Axes believed to be moving. Move requests set them, move replies and limit-sensor errors
        /// clear them, and StageMoveStopRequest sends a stop only while one of them is set.
        /// </summary>
        private bool m_moveX = false;
        private bool m_moveY = false;
        private bool m_moveZ = false;

        /// <summary>
        /// Chosen by the last StagePositionReadRequest: whether the next position reply is also
        /// passed to CheckStagePosition.
        /// </summary>
        private bool m_bReadResponse = false;

        /// <summary>
        /// Last known motion profile per axis. StageMotionReponse fills all three axes from
        /// replies; StageMotionRequest skips sending a profile equal to the cached one.
        /// </summary>
        private byte m_curXSpeed;
        private Int16 m_curXAccelate;
        private Int16 m_curXReduction;
        private byte m_curYSpeed;
        private Int16 m_curYAccelate;
        private Int16 m_curYReduction;
        private byte m_curZSpeed;
        private Int16 m_curZAccelate;
        private Int16 m_curZReduction;

        /// <summary>
        /// While true the writer thread skips its passes; GetSystemErrorReponse sets it around a
        /// direct port write.
        /// </summary>
        private bool m_bSendPause;

        /// <summary>
        /// Capacity of both rings: 4096 bytes in the read ring, 4096 packet slots in the write
        /// ring. Each ring counts as empty when its front equals its rear.
        /// </summary>
        readonly private int QUEUE_SIZE = 4096;
        #region [ Buffers ]
        /// <summary>
        /// Byte ring of received data, allocated by ReadDataThread each time a reader thread
        /// starts.
        /// </summary>
        private byte[] m_ReadQueue;
        /// <summary>
        /// Next position the reader writes to; wraps to 0 at QUEUE_SIZE.
        /// </summary>
        private Int32 m_ReadFront;
        /// <summary>
        /// Next byte the parser consumes; wraps the same way.
        /// </summary>
        private Int32 m_ReadRear;

        /// <summary>
        /// Each slot holds one whole framed packet copied by SendQueue.
        /// </summary>
        private byte[][] m_WriteQueue;
        private Int32 m_WriteFront;
        private Int32 m_WriteRear;

        public int m_nIndex;
        public int m_CameraIndex;
        #endregion

        /// <summary>
        /// Data part of the last complete frame: module, sub, type, then payload, so handlers find
        /// the first payload byte at index 3. Replaced for each frame and read by handlers on the
        /// parser thread.
        /// </summary>
        private byte[] m_Data = null;
        /// <summary>
        /// Length field of the frame being parsed: the count of data bytes between the length and
        /// the checksum, at least 3.
        /// </summary>
        private Int16 m_DataLen;

        /// <summary>
        /// Firmware-download mode: the reader stops reading and recovering, most requests return
        /// before queueing, and TempHumStatusResponse ignores its reply.
        /// </summary>
        public bool m_bFirmDown = false;

        /// <summary>
        /// Parser stage; StartReadDataCheckThread resets it to STX together with the read indices.
        /// </summary>
        private READSTEP m_Step = READSTEP.STX;

        /// <summary>
        /// Set on an IOException in Read or CheckSendData. While it is set the parser and writer
        /// idle, and the reader loop closes and reopens the port, clearing it only when the reopen
        /// works.
        /// </summary>
        private bool m_bErrorOccured = false;

        /// <summary>
        /// Set by a limit-sensor reply for a stage axis; cleared after the reader reconnects the
        /// port.
        /// </summary>
        public bool m_bLimitSensorError = false;

        /// <summary>
        /// True while StartSerialThread runs with delayed retries; while set, SerialOpen and
        /// SerialClose do not call SerialError on failure.
        /// </summary>
        private bool m_bApplyDelay = false;

        /// <summary>
        /// Cleared on every start and close; the reader sets it after a successful recovery, and
        /// Connected lets other code set it.
        /// </summary>
        private bool m_bConnected = false;

        /// <summary>
        /// Callback table. Most members are invoked with ?. and may be left unset, but
        /// TimelapsePauseCheck is called directly by the move and filter requests, so it must be
        /// assigned before those are used.
        /// </summary>
        public Global.DELEGATE m_Delegate;

        /// <summary>
        /// Reboot handshake result written by FirmwareRebootReponse.
        /// </summary>
        public DOWNLOADSTEP m_DownStep;

        /// <summary>
        /// Cleared by the parser each time it finds an STX.
        /// </summary>
        public bool m_bSerialFail;

        /// <summary>
        /// Sub byte of the last multi-axis move (XY_DETAIL, XY_FILTER, XYZ_DETAIL or XYZ_FILTER);
        /// StageLogRequest sends it and does nothing while it is 0.
        /// </summary>
        private byte m_LastStageMoveCmd = 0;

        /// <summary>
        /// Only records the default port name; the SerialPort itself is created by
        /// StartSerialThread.
        /// </summary>
        public SERIAL()
        {
            this.m_portName = "COM1";
            m_bConnected = false;
        }

        public string PortName
        {
            get { return this.m_portName; }
            set { this.m_portName = value; }
        }

        public int Baudrate
        {
            get { return this.m_Baudrate; }
            set { this.m_Baudrate = value; }
        }

        public bool Connected
        {
            get { return this.m_bConnected; }
            set { this.m_bConnected = value; }
        }

        /// <summary>
        /// False when no port has been created yet, so every send, parse and request gate treats a
        /// missing port as closed.
        /// </summary>
        public bool GetSerialStatus()
        {
            if (this.m_SerialPort == null)
            {
                return false;
            }
            return this.m_SerialPort.IsOpen;
        }

        /// <summary>
        /// Tries to open the port up to 5 times, or 100 when bAddDelay is set, waiting about 10 s
        /// in 500 ms sleeps after each failure, including the last. Five failures therefore block
        /// the caller for about 50 s and a hundred for about 1000 s. An already open port counts as
        /// success. On final failure it reports SerialError (unless m_bApplyDelay) and clears the
        /// reader flag so the reader loop ends.
        /// </summary>
        private bool SerialOpen(bool bAddDelay)
        {
            bool bError = false;
            int nTry = 0;
            string strMsg = null;

            // Limit of attempts: 5 normally, 100 in the delayed mode used by StartSerialThread and
            // by the reader's recovery.
            int nLimit = 5;
            if (bAddDelay)
                nLimit = 100;

            while (nTry < nLimit)
            {
                try
                {
                    bError = false;
                    if (bAddDelay)
                        this.m_Delegate.SerialLog?.Invoke(string.Format("@ClassSerial: serial open try {0}...: ", nTry+1));

                    //If the port state is not Open
                    if (this.m_SerialPort.IsOpen == false)
                        this.m_SerialPort.Open();
                }
                catch (Exception ex)
                {
                    // Keeps the last failure's stack trace for the SerialError callback.
                    strMsg = ex.StackTrace;
                    bError = true;
                    m_Delegate.SerialLog?.Invoke(string.Format("@ClassSerial: serial open exception fail.: ", 0) + ex.StackTrace);
                }

                if (bError == false)
                    break;

                nTry++;
                if (nTry > nLimit)
                    break;

                //Wait 10 seconds
                DateTime start = DateTime.Now;
                TimeSpan timespan;
                do
                {
                    Thread.Sleep(500);
                    DateTime finish = DateTime.Now;
                    timespan = finish.Subtract(start);
                } while (Math.Abs(timespan.TotalSeconds) < 10d);
            }

            // During a delayed start the caller handles the false result itself, so the error
            // callback is skipped.
            if ((bError == true) && (m_bApplyDelay == false))
            {
                m_Delegate.SerialError?.Invoke(strMsg);
                // Ends the reader loop at its next check, because there is no open port for it to
                // read.
                m_bReadDataThread = false;
            }
            return !bError;
        }

        /// <summary>
        /// Closes the port with up to 5 attempts and about 10 s between failures (four waits, so up
        /// to about 40 s). A port that is not open, or not yet created, counts as closed. Clears
        /// m_bConnected first, whatever the outcome.
        /// </summary>
        public bool SerialClose()
        {
            bool bResult = false;
            m_bConnected = false;

            int nTry = 0;
            string strMsg = null;
            while (nTry < 5)
            {
                try
                {
                    bResult = true;
                    if (GetSerialStatus() == true)
                        this.m_SerialPort.Close();
                }
                catch (Exception ex)
                {
                    strMsg = ex.StackTrace;
                    bResult = false;
                    m_Delegate.SerialLog?.Invoke(string.Format("@ClassSerial: serial close exception fail.: ", 0) + ex.StackTrace);
                }

                // Success ends the retries at once; only an exception from Close leads to another
                // attempt.
                if (bResult == true) break;

                nTry++;
                if (nTry >= 5) break;

                //Wait 10 seconds
                DateTime start = DateTime.Now;
                TimeSpan timespan;
                do
                {
                    Thread.Sleep(500);
                    DateTime finish = DateTime.Now;
                    timespan = finish.Subtract(start);
                } while (Math.Abs(timespan.TotalSeconds) < 10d);
            }

            // Same reporting rule as SerialOpen: SerialError and the end of the reader loop,
            // unless a delayed start is running.
            if ((bResult == false) && (m_bApplyDelay == false))
            {
                m_Delegate.SerialError?.Invoke(strMsg);
                m_bReadDataThread = false;
            }
            return bResult;
        }

        /// <summary>
        /// Order matters: stop the old threads and close the port, build a new SerialPort only when
        /// none exists or the name or baud rate changed, open it, then start reader, parser and
        /// writer, and finally send a stop if an axis was still marked as moving. Returns false,
        /// with no threads started, if the port cannot be opened.
        /// </summary>
        public bool StartSerialThread(string name, int baudrate, bool bAddDelay)
        {
            this.m_bApplyDelay = bAddDelay;
            m_bConnected = false;
            if (StopSerialThread() == false)
            {
                m_Delegate.SerialLog?.Invoke(string.Format("@ClassSerial: serial stop fail.", 0));
                m_bReadDataThread = false;
                return false;
            }



            try
            {
                // The existing SerialPort object is reused when name and baud rate are unchanged,
                // keeping its settings; otherwise a new one is configured as 8 data bits, no
                // parity, one stop bit, no handshake.
                if (m_SerialPort == null || !this.m_portName.Equals(name) || m_Baudrate != baudrate)
                {
                    m_SerialPort = new SerialPort(name, baudrate);
                    m_SerialPort.DataBits = 8;
                    m_SerialPort.Parity = Parity.None;
                    m_SerialPort.StopBits = StopBits.One;
                    m_SerialPort.Handshake = Handshake.None;
                    m_portName = name;
                    m_Baudrate = baudrate;
                }

                // SerialOpen already logged and, outside the delayed mode, reported the failure.
                if (SerialOpen(bAddDelay) == false)
                    return false;
            }
            catch (Exception ex)
            {
                m_bReadDataThread = false;
                m_Delegate.SerialLog?.Invoke(string.Format("@ClassSerial: serial open exception fail2.: ", 0) + ex.StackTrace);
                return false;
            }

            m_Delegate.SerialLog?.Invoke(string.Format("@ClassSerial: serial open ok.", 0));

            // StopSerialThread cleared this flag and waited for the previous reader to end.
            if (m_bReadDataThread == false)
            {
                m_ReadDataThread = null;
                this.m_ReadDataThread = new Thread(new ThreadStart(this.ReadDataThread));
                this.m_ReadDataThread.IsBackground = true;
                // The flag is set before Start and the field was assigned above, so the new thread
                // passes both parts of its loop test on the first check.
                m_bReadDataThread = true;
                this.m_ReadDataThread.Start();
            }

            // The parser and writer starters return at once while the port is closed; the reader
            // retries them every pass.
            if (m_bReadDataCheckThread == false)
                this.StartReadDataCheckThread();

            if (m_bWriteDataCheckThread == false)
                this.StartWriteDataCheckThread();

            // Axis flags from before the restart can still be set; this sends a stop for them over
            // the freshly opened port.
            StageMoveStopRequest();
            // From here on, open and close failures are reported through SerialError again.
            m_bApplyDelay = false;
            return true;
        }

        /// <summary>
        /// Clears the loop flags, closes the port and waits (up to a second each) for the reader and
        /// the writer to end: a reader ending later, before StartSerialThread has started the next
        /// one, would close the port that it opens, and a writer still running beside the next one
        /// sends a packet twice. Always returns true.
        /// </summary>
        public bool StopSerialThread()
        {
            m_bReadDataThread = false;
            m_bReadDataCheckThread = false;
            m_bWriteDataCheckThread = false;
            this.SerialClose();
            if (m_ReadDataThread != null && m_ReadDataThread != Thread.CurrentThread) m_ReadDataThread.Join(1000);
            if (m_WriteDataCheckThread != null && m_WriteDataCheckThread != Thread.CurrentThread) m_WriteDataCheckThread.Join(1000);
            return true;
        }

        /// <summary>
        /// True only while the current reader thread object is alive; false before the first start.
        /// </summary>
        public bool GetThreadStatus()
        {
            if (m_ReadDataThread == null)
            {
                return false;
            }
            return this.m_ReadDataThread.IsAlive;
        }

        /// <summary>
        /// Reader loop. Every 10 ms it restarts check threads that have exited, recovers the port
        /// after an I/O error, and moves available bytes into the read ring. On exit it reports a
        /// connection failure if it was not asked to stop, and otherwise closes the port. A reader
        /// that a restart has replaced ends at its next pass and leaves the port and the flags to
        /// the new one.
        /// </summary>
        private void ReadDataThread()
        {
            // Allocating the rings here means a reader start drops whatever was still queued for
            // sending. SendQueue writes into m_WriteQueue, so requests may be made only after a
            // reader thread has run this far.
            this.m_ReadQueue = new byte[QUEUE_SIZE];
            this.m_ReadFront = 0;
            this.m_WriteQueue = new byte[QUEUE_SIZE][];
            this.m_WriteFront = 0;

            this.m_Step = READSTEP.STX;
            // The second test ends a reader that a later StartSerialThread has replaced, even if
            // the flag was set true again for its successor.
            while (m_bReadDataThread == true && m_ReadDataThread == Thread.CurrentThread)
            {
                // Polls every 10 ms; bytes wait in the driver's buffer between passes.
                Thread.Sleep(10);
                if (m_bReadDataThread == true)
                {
                    // Restarts parser or writer loops that ended, for example after an exception
                    // broke out of them; each restart resets that ring's indices.
                    if (GetSerialStatus() == true)
                    {
                        if (m_bReadDataCheckThread == false)
                            this.StartReadDataCheckThread();

                        if (m_bWriteDataCheckThread == false)
                            this.StartWriteDataCheckThread();
                    }
                }

                // During a firmware download the port is left to other code: nothing is read here
                // and no recovery runs.
                if (!m_bFirmDown)
                {
                    try
                    {
                        // Recovery after an I/O error: close, wait 1 s, then open with up to 100
                        // attempts. Only a successful open clears the error and limit flags and
                        // marks the link connected; if the open fails outside a delayed start,
                        // SerialOpen clears the reader flag and the loop ends with SerialError
                        // reported and no ConnectionFail.
                        if (m_bErrorOccured == true)
                        {
                            m_Delegate.SerialLog?.Invoke(string.Format("@ClassSerial: serial error occurred break!!!", 0));
                            this.SerialClose();

                            Thread.Sleep(1000);

                            if (this.SerialOpen(true))
                            {
                                m_bLimitSensorError = false;
                                m_bErrorOccured = false;
                                m_bConnected = true;
                            }
                        }
                        // Exceptions other than the IOException that Read handles are caught by
                        // the enclosing catch, and the next pass tries again 10 ms later.
                        if (GetSerialStatus() == true)
                        {
                            // Read is called only when bytes are waiting, so it never allocates an
                            // empty buffer.
                            if (m_SerialPort.BytesToRead > 0)
                                this.Read();
                        }
                    }
                    catch (System.Exception)
                    {
                        
                    }
                }
            }
            if (m_ReadDataThread != Thread.CurrentThread) return;
            if (m_bReadDataThread == true)
            {
                m_Delegate.SerialLog?.Invoke(string.Format("@ClassSerial: serial thread has problem.", 0));
                m_Delegate.ConnectionFail?.Invoke();
            }
            else
            {
                this.SerialClose();
            }

            // Clearing the parser flag ends the parser loop after its current pass; the writer
            // flag is left as it is.
            m_bReadDataThread = false;
            m_bReadDataCheckThread = false;
        }

        /// <summary>
        /// Does nothing while the port is closed or a parser is running. Resetting both read
        /// indices and m_Step drops any bytes and partial frame not yet parsed, so a restarted
        /// parser begins on a clean frame boundary.
        /// </summary>
        private void StartReadDataCheckThread()
        {
            if (GetSerialStatus() == false) return;
            if (m_bReadDataCheckThread == true) return;

            this.m_ReadRear = this.m_ReadFront = 0;
            m_Step = READSTEP.STX;

            m_bReadDataCheckThread = false;
            this.m_ReadDataCheckThread = null;
            this.m_ReadDataCheckThread = new Thread(new ParameterizedThreadStart(this.ReadDataCheckThread));
            this.m_ReadDataCheckThread.IsBackground = true;
            m_bReadDataCheckThread = true;
            this.m_ReadDataCheckThread.Start();
        }

        /// <summary>
        /// Does nothing while the port is closed or a writer is running. Resetting both write
        /// indices makes the ring look empty, so packets queued but not yet sent are dropped; their
        /// slots are overwritten by later SendQueue calls.
        /// </summary>
        private void StartWriteDataCheckThread()
        {
            if (GetSerialStatus() == false) return;
            if (m_bWriteDataCheckThread == true) return;

            m_bSendPause = false;
            this.m_WriteRear = this.m_WriteFront = 0;
            m_bWriteDataCheckThread = false;
            this.m_WriteDataCheckThread = null;
            this.m_WriteDataCheckThread = new Thread(new ParameterizedThreadStart(this.WriteDataCheckThread));
            this.m_WriteDataCheckThread.IsBackground = true;
            m_bWriteDataCheckThread = true;
            this.m_WriteDataCheckThread.Start();
        }

        /// <summary>
        /// Starting with rear equal to front skips any bytes already in the ring. Each 10 ms pass
        /// parses while no I/O error is pending and the ring is not empty. An exception, for
        /// example a handler indexing past a short m_Data, logs and ends the loop; the reader then
        /// starts a new parser, which resets the ring.
        /// </summary>
        private void ReadDataCheckThread(object objects)
        {
            this.m_ReadRear = this.m_ReadFront;
         
            while (m_bReadDataCheckThread == true)
            {
                Thread.Sleep(10);
                if (m_bErrorOccured == false)
                {
                    try
                    {
                        if (this.AbleUseRecvQueue() == true) CheckReadData();
                    }
                    catch (Exception e)
                    {
                        m_Delegate.SerialLog?.Invoke(string.Format("@ClassSerial: serial DataCheckThread function exception - {0}.", e.StackTrace));
                        break;
                    }
                }
            }
            m_bReadDataCheckThread = false;
        }

        /// <summary>
        /// Moves every byte the driver holds into the read ring at m_ReadFront, wrapping at the
        /// end. With front 4090 and 10 bytes, firstpartlength is 4090 + 10 - 4096 = 4: six bytes
        /// fill 4090 to 4095, four go to 0 to 3, and front becomes 4. With front 4086 the 10 bytes
        /// end exactly at 4096, so the else branch wraps front to 0.
        /// </summary>
        private void Read()
        {
            if (GetSerialStatus() == false) return;
            try
            {
                int bytes = this.m_SerialPort.BytesToRead;
                byte[] buffer = new byte[bytes];
                this.m_SerialPort.Read(buffer, 0, bytes);
                // The wrap branch is taken only when the data runs past the end; landing exactly
                // on the end is handled by the else branch.
                if (this.m_ReadFront + bytes > this.m_ReadQueue.Length)
                {
                    Int32 firstpartlength = this.m_ReadFront + bytes - this.m_ReadQueue.Length;
                    Array.Copy(buffer, 0, this.m_ReadQueue, this.m_ReadFront, bytes - firstpartlength);
                    Array.Copy(buffer, bytes - firstpartlength, this.m_ReadQueue, 0, firstpartlength);
                    this.m_ReadFront = firstpartlength;
                }
                else
                {
                    Array.Copy(buffer, 0, this.m_ReadQueue, this.m_ReadFront, bytes);
                    Int32 skip = this.m_ReadFront + bytes;
                    if (skip == this.m_ReadQueue.Length) skip = 0;
                    this.m_ReadFront = skip;

                }
                buffer = null;
            }
            catch (IOException ex)
            {
                m_Delegate.SerialLog?.Invoke(string.Format("@ClassSerial: serial read function exception. \r\n{0}", ex.StackTrace));
                m_bErrorOccured = true;
            }
        }

        /// <summary>
        /// Sends at most one queued packet per 10 ms pass, so 20 packets queued at once need at
        /// least about 200 ms to go out. Pauses while an I/O error is pending or m_bSendPause is
        /// set. An exception other than IOException logs and ends the loop, and the reader then
        /// starts a new writer with an emptied ring.
        /// </summary>
        private void WriteDataCheckThread(object param)  // data write
        {
            while (m_bWriteDataCheckThread == true)
            {
                Thread.Sleep(10);

                //sendQueue명령에서 에러 발생했는지 확인
                if (m_bErrorOccured == false)
                {
                    if ((m_bSendPause == false))
                    {
                        try
                        {
                            if (this.AbleUseSendQueue() == true) CheckSendData();
                        }
                        catch (Exception e)
                        {
                            m_Delegate.SerialLog?.Invoke(string.Format("@ClassSerial: serial send queue thread exception - {0}.", e.StackTrace));
                            break;
                        }
                    }
                }
            }

            m_bWriteDataCheckThread = false;
        }

        /// <summary>
        /// Takes the slot at m_WriteRear and commits the advanced index only after the write
        /// returns. On an IOException the index stays, so the same packet is sent again once the
        /// port is recovered; with the port closed it also stays queued.
        /// </summary>
        private void CheckSendData()
        {
            int skip = this.m_WriteRear;
            byte[] buffer = m_WriteQueue[skip++];
            if (skip >= m_WriteQueue.Length) skip = 0;

            // When the writer has been asked to stop, the packet is not written but the index
            // still advances past it.
            if (m_bWriteDataCheckThread == true)
            {
                if (GetSerialStatus() == false) return;
                try
                {
                    // Clearing the acknowledge flag and copying the packet into m_LastCommand lets
                    // GetSystemErrorReponse resend this exact packet once if the device reports an
                    // error before acknowledging.
                    this.m_ResponseStatus.m_bAckResponse = false;
                    this.m_ResponseStatus.m_LastCommand = new byte[buffer.Length];
                    Array.Copy(buffer, this.m_ResponseStatus.m_LastCommand, buffer.Length);
                    m_SerialPort.Write(buffer, 0, buffer.Length);

                }
                catch (IOException ex)
                {
                    m_Delegate.SerialLog?.Invoke(string.Format("@ClassSerial: serial SendData function exception. {0}", ex.Message));
                    m_bErrorOccured = true;
                    return;
                }
            }
            this.m_WriteRear = skip;
        }

        /// <summary>
        /// Copies count bytes from packet at offset into a fresh array in the slot at m_WriteFront,
        /// then advances the front; with front 4095 the packet goes to slot 4095 and front wraps to
        /// 0. Clears m_bErrorReponse so an error flag refers to commands queued since. Requires the
        /// ring that ReadDataThread allocates.
        /// </summary>
        public void SendQueue(byte[] packet, int offset, int count)
        {
            this.m_ResponseStatus.m_bErrorReponse = false;
            int skip = this.m_WriteFront;
            if (this.m_WriteQueue[skip] != null)
            {
                m_WriteQueue[skip] = null;
            }

            m_WriteQueue[skip] = new byte[count];
            Array.Copy(packet, offset, m_WriteQueue[skip], 0, count);

            if (++skip == (Int32)m_WriteQueue.Length) skip = 0;
            this.m_WriteFront = skip;
        }

        /// <summary>
        /// Parses at most one frame per call. Each stage returns as soon as too few bytes are
        /// present and leaves m_Step so the next call resumes there. Example: a reply with module
        /// 'L', sub 'W', type 'A' and one payload byte has length 4 and arrives as STX, two length
        /// bytes, the 4 data bytes, the checksum and ETX.
        /// </summary>
        private void CheckReadData()
        {
            if (m_Step == READSTEP.STX)
            {
                // Every byte that is not STX is consumed and discarded, which is how the parser
                // resynchronises after noise or a rejected frame.
                while (m_ReadRear != this.m_ReadFront)
                {
                    if (this.GetQueueData() == STX)
                    {
                        this.m_bSerialFail = false;
                        this.m_Step = READSTEP.LEN;
                        break;
                    }
                }
                // If bytes remain, the next stage runs in this same call.
                if (this.AbleUseRecvQueue() == false) return;
            }
            
            if (m_Step == READSTEP.LEN)
            {
                // The length field is two bytes; nothing is consumed until both are present.
                int readlength = 2;
                if (this.CheckDataLength() < readlength) return;

                byte[] paramLength = new byte[readlength];
                if (this.GetQueueData(paramLength, readlength) == false)
                {
                    m_Step = READSTEP.STX;
                    m_Delegate.SerialLog?.Invoke(string.Format("@ClassSerial: CheckData fail / READSTEP.LEN", 0));
                    return;
                }
                m_DataLen = 0;
                // Big-endian length: bytes 0x00 0x15 give 21. Values from 0x8000 upward become
                // negative in Int16. A length below the three header bytes, or one the ring cannot
                // hold, follows a stray STX, so the search for STX starts again.
                m_DataLen = (Int16)(((paramLength[0] << 8) & 0xff00) + paramLength[1]);
                if (m_DataLen < 3 || m_DataLen >= QUEUE_SIZE)
                {
                    m_Step = READSTEP.STX;
                    m_Delegate.SerialLog?.Invoke(string.Format("@ClassSerial: CheckData fail / READSTEP.LEN", 0));
                    return;
                }
                m_Step = READSTEP.DATA;

                if (this.AbleUseRecvQueue() == false) return;
            }

            if (m_Step == READSTEP.DATA)
            {
                // Waits for the whole data part; a frame of length 21 needs 21 bytes before
                // anything is taken.
                if (this.CheckDataLength() < m_DataLen) return;
                this.m_Data = null;
                m_Data = new byte[m_DataLen];
                if (this.GetQueueData(m_Data, m_DataLen) == false)
                {
                    m_Step = READSTEP.STX;
                    m_Delegate.SerialLog?.Invoke(string.Format("@ClassSerial: CheckData fail / READSTEP.DATA", 0));
                    return;
                }

                // A non-reply frame is dropped after its data bytes are consumed, so the search
                // for STX restarts after them.
                if (this.m_Data[2] != ACK_DATA)
                {
                    m_Step = READSTEP.STX;
                    m_Delegate.SerialLog?.Invoke(string.Format("@ClassSerial: CheckData fail / ACK_DATATYPE Fail", 0));
                    return;
                }

                m_Step = READSTEP.CHK;
                if (this.AbleUseRecvQueue() == false) return;
            }

            if (m_Step == READSTEP.CHK)
            {
                if (this.CheckDataLength() < 1) return;
                // The checksum byte must equal the low eight bits of the sum of all data bytes; on
                // mismatch the frame is dropped and logged.
                if (this.GetQueueData() != this.CheckSum1())
                {
                    m_Step = READSTEP.STX;
                    m_Delegate.SerialLog?.Invoke(string.Format("@ClassSerial: CheckData fail / READSTEP.CHK", 0));
                    return;
                }
                m_Step = READSTEP.ETX;
                if (AbleUseRecvQueue() == false) return;
            }

            if (this.m_Step == READSTEP.ETX)
            {
                if (this.CheckDataLength() < 1) return;

                // A wrong end byte drops the frame silently.
                if (this.GetQueueData() != ETX)
                {
                    m_Step = READSTEP.STX;
                    return;
                }

                // Handlers and the callbacks they invoke run on this parser thread, so a slow
                // callback delays parsing of later replies.
                this.DataProcess();
                m_Step = READSTEP.STX;
            }
        }

        /// <summary>
        /// Copies len bytes from the rear with wrap-around and advances the rear. It does not check
        /// how many bytes are present; callers check CheckDataLength first. With rear 4094 and len
        /// 5: skip is 3, two bytes come from 4094 to 4095, three from 0 to 2, and rear becomes 3.
        /// Any copy exception returns false.
        /// </summary>
        private bool GetQueueData(byte[] _data, int len)
        {
            try
            {
                if (this.m_ReadRear + len > this.m_ReadQueue.Length)
                {
                    int skip = this.m_ReadRear + len - this.m_ReadQueue.Length;
                    Array.Copy(this.m_ReadQueue, this.m_ReadRear, _data, 0, len - skip);
                    Array.Copy(this.m_ReadQueue, 0, _data, len - skip, skip);
                    this.m_ReadRear = skip;
                }
                else
                {
                    Array.Copy(m_ReadQueue, m_ReadRear, _data, 0, len);
                    this.m_ReadRear += len;
                    if (this.m_ReadRear == this.m_ReadQueue.Length) this.m_ReadRear = 0;
                }
            }
            catch
            {
                return false;
            }
            return true;

        }

        /// <summary>
        /// Consumes one byte and wraps the rear at the end of the ring; callers first make sure the
        /// ring is not empty.
        /// </summary>
        private byte GetQueueData()
        {
            byte data = this.m_ReadQueue[m_ReadRear++];
            if (this.m_ReadRear >= this.m_ReadQueue.Length)
                this.m_ReadRear = 0;
            return data;
        }

        /// <summary>
        /// Bytes waiting between rear and front. With rear 4000 and front 100 the data wraps: (4096
        /// - 4000) + 100 = 196. Equal indices give 0.
        /// </summary>
        private int CheckDataLength()
        {
            if (this.m_ReadRear > this.m_ReadFront)
            {
                return (this.m_ReadQueue.Length - this.m_ReadRear) + this.m_ReadFront;
            }
            return (this.m_ReadFront - this.m_ReadRear);
        }

        /// <summary>
        /// Sum of the m_DataLen data bytes of the current frame, low eight bits kept. For bytes 76,
        /// 87, 65 and 5 the sum is 233. Meaningful only after a frame's data has been read into
        /// m_Data.
        /// </summary>
        public byte CheckSum1()
        {
            int totsum = 0;
            Int32 len = 0;
            int length = this.m_DataLen;
            
            while (len < length)
            {
                totsum = totsum + this.m_Data[len++];
            }
            return (byte)(totsum & 0xFF);
        }

        /// <summary>
        /// Same result as CheckSum1, reached by letting the byte addition wrap at every step
        /// instead of masking once at the end.
        /// </summary>
        public byte CheckSum2()
        {
            byte chk = 0;
            int len = 0;
            int length = this.m_DataLen;

            while (len < length)
            {
                chk = (byte)(chk + this.m_Data[len++]);
            }
            return chk;
        }

        /// <summary>
        /// Parsing needs an open port and at least one unread byte.
        /// </summary>
        private bool AbleUseRecvQueue()
        {
            if (this.GetSerialStatus() == false)
            {
                return false;
            }

            if (m_ReadRear == m_ReadFront)  // empty !!!
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sending needs an open port and at least one queued packet.
        /// </summary>
        private bool AbleUseSendQueue()
        {
            if (this.GetSerialStatus() == false)
            {
                return false;
            }
            
            if (m_WriteRear == m_WriteFront)  // empty !!!
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Dispatch on the frame layout: m_Data[0] module, [1] sub, [2] type, [3] first payload
        /// byte. Casting an unknown byte to an enum does not throw, so unmatched codes fall through
        /// and the frame is ignored. Handlers that index past the frame's length throw, which ends
        /// the parser loop as described in ReadDataCheckThread.
        /// </summary>
        private void DataProcess()
        {
            DEVICEID deviceid = (DEVICEID)m_Data[0];
            STAGE stage;
            FILTER filter;
            SELFDIAGNOSIS diagnosis;

            switch (deviceid)
            {
                case DEVICEID.HEATINGMODULE:
                    {
                        HEATINGMODULE ret = (HEATINGMODULE)m_Data[1];
                        switch (ret)
                        {
                            case HEATINGMODULE.READY:
                                {
                                    HeatingReadyStatusResponse();
                                }
                                break;
                            case HEATINGMODULE.HEATING:
                                {
                                    HeatingReadSettingResponse();
                                }
                                break;
                            case HEATINGMODULE.TEMP:
                                {
                                    HeatingReadTempResponse();
                                }
                                break;
                            case HEATINGMODULE.VERSION:
                                {
                                    HeatingReadVersionResponse();
                                }
                                break;
                        }
                    } break;
                case DEVICEID.LED:
                    {
                        // Sub 'S' is the UV LED (LED.UV); every other LED sub is treated as a
                        // power reply.
                        if (m_Data[1] == 'S')
                        {
                            UVControlReponse();
                        }
                        else
                        {
                            LedPowerReponse();
                        }
                    } break;
                case DEVICEID.STAGE:
                    {
                        // Stage replies are routed first by their first payload byte. Shared enum
                        // values mean each case covers several names: READ also matches XY_FILTER
                        // ('C'), XYZ_FILTER also matches LOG_RESPONSE ('D'). A stage reply with no
                        // payload byte throws at this index.
                        stage = (STAGE)m_Data[3];
                        switch (stage)
                        {
                            // Point-move replies are consumed without any action.
                            case STAGE.POINT_MOVE:
                                break;
                            case STAGE.ERROR:
                                {
                                    StageMoveErrorReponse();
                                } break;
                            case STAGE.READ:
                                {
                                    StagePositionReadReponse();
                                } break;
                            // Motion profile replies: 'X', 'Y' and 'Z' subs hold an axis profile,
                            // sub 'F' the filter profile; StageMotionReponse tells them apart
                            // again.
                            case STAGE.MOTION:
                                {
                                    if (m_Data[1] == 'X' || m_Data[1] == 'Y' || m_Data[1] == 'Z')
                                    {
                                        StageMotionReponse();

                                    }
                                    else if (m_Data[1] == (byte)'F')
                                    {
                                        StageMotionReponse();
                                    }
                                } break;
                            // 'S' replies are shared: axis subs carry a zero point, sub 'F'
                            // carries a filter stroke value, and any other sub is a point-set
                            // reply.
                            case STAGE.POINT_SET:
                                {
                                    if (m_Data[1] == 'X' || m_Data[1] == 'Y' || m_Data[1] == 'Z')
                                    {
                                        StageInitialPointReponse();
                                    }
                                    else if (m_Data[1] == (byte)'F')
                                    {
                                        FilterStrokeReadResponse();
                                    }
                                    else
                                    {
                                        StagePointSetReponse();
                                    }
                                } break;
                            case STAGE.INFO:
                                {
                                    StageMoveReponse();
                                } break;
                            case STAGE.HOLDING_STATUS:
                                {
                                    StageHoldingStatusReponse();
                                } break;
                            // With sub 'F', a 'D' reply is a filter distance read whose payload
                            // bytes 1 and 2 give 'r' and the distance kind; any other sub makes it
                            // a stage log reply.
                            case STAGE.XYZ_FILTER:
                                {
                                    if (m_Data[1] == (byte)'F' && m_Data[3] == (byte)'D')
                                    {
                                        if (m_Data[4] == (byte)'r')
                                        {
                                            FILTER filter_stroke = (FILTER)m_Data[5];
                                            if (filter_stroke == FILTER.DISTANCE_LONG)
                                            {
                                                FilterLongDistanceReadResponse();
                                            }
                                            else if (filter_stroke == FILTER.STROKE)
                                            {
                                                FilterShortDistanceReadResponse();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        StageLogReponse();
                                    }
                                } break;
                            // No payload code matched, so the sub byte decides: 'a' and 'b'
                            // multi-axis moves, 'W' stage init, 'c' and 'd' filter moves, 'F',
                            // 'X', 'Y' and 'Z' limit-sensor errors, 'x', 'y' and 'z' single-axis
                            // moves.
                            default:
                                {
                                    stage = (STAGE)m_Data[1];
                                    switch (stage)
                                    {
                                        case STAGE.XY_MOVE:
                                            {
                                                StageXYMoveReponse();
                                            } break;
                                        case STAGE.XYZ_MOVE:
                                            {
                                                StageXYZMoveReponse();
                                            } break;
                                        case STAGE.STAGEINIT:
                                            {
                                                StageInitReponse();
                                            } break;
                                        case STAGE.XY_FILTER_INIT:
                                            {
                                                StageXYFilterMoveReponse();
                                            } break;
                                        case STAGE.XYZ_FILTER_INIT:
                                            {
                                                StageXYZFilterMoveReponse();
                                            } break;
                                        // F_DETAIL is 'F' and ZERO is 'Z', so these four cases are
                                        // the filter and the three axes reporting a sensor error.
                                        case STAGE.F_DETAIL:
                                        case STAGE.X_DETAIL:
                                        case STAGE.Y_DETAIL:
                                        case STAGE.ZERO:
                                            {
                                                AxisSensorErrorResponse();
                                            } break;
                                        case STAGE.X_MOVE:
                                        case STAGE.Y_MOVE:
                                        case STAGE.Z_MOVE:
                                            // The sub byte itself is passed on as the axis, so the
                                            // handler compares it with X_MOVE, Y_MOVE and Z_MOVE.
                                            StagePointMoveReponse((STAGE)m_Data[1]);
                                            break;
                                        default:
                                            break;
                                    }
                                } break;
                        }
                    } break;
                // Only UP, DOWN and the two sensor subs are handled; other motor replies are
                // ignored.
                case DEVICEID.MOTOR:
                    {
                        MOTOR motor = (MOTOR)m_Data[1];
                        switch (motor)
                        {
                            case MOTOR.UP:
                            case MOTOR.DOWN:
                                {
                                    MotorControlReponse();
                                } break;
                            case MOTOR.F_SENSOR:
                            case MOTOR.R_SENSOR:
                                {
                                    MotorSensorReponse();
                                } break;
                        }
                    } break;
                // The filter sub decides: move result, error notice or position read.
                case DEVICEID.FILTER:
                    {
                        filter = (FILTER)m_Data[1];
                        switch (filter)
                        {
                            case FILTER.MOVE:
                                {
                                    FilterMoveReponse();
                                } break;
                            case FILTER.ERROR:
                                {
                                    FilterMoveErrorReponse();
                                } break;
                            case FILTER.READ:
                                {
                                    FilterReadReponse();
                                } break;
                        }
                    } break;
                case DEVICEID.FAN:
                    {
                        FanControlReponse();
                    } break;
                // Any firmware sub other than serial, version and camera, including RESET, is
                // taken as the reboot reply.
                case DEVICEID.FIRMWARE:
                    {
                        FIRMWARE firmware = (FIRMWARE)(m_Data[1]);
                        switch (firmware)
                        {
                            case FIRMWARE.SERIAL:
                                {
                                    StageSerialCheckReponse();
                                }
                                break;
                            case FIRMWARE.VERSION:
                                {
                                    FirmwareVerCheckReponse();
                                }
                                break;
                            case FIRMWARE.CAMERA:
                                {
                                    CameraResetReponse();
                                }
                                break;
                            default:
                                {
                                    FirmwareRebootReponse();
                                } break;
                        }
                    } break;
                // LED, fan and photo-sensor subs carry individual self-check results; a bare
                // SYSTEMCHECK sub reaches the same handler, which has no case for it.
                case DEVICEID.SELFDIAGNOSIS:
                    {
                        diagnosis = (SELFDIAGNOSIS)m_Data[1];
                        switch (diagnosis)
                        {
                            case SELFDIAGNOSIS.SYSTEMCHECK:
                            case SELFDIAGNOSIS.FAN:
                            case SELFDIAGNOSIS.LED:
                                GetSystemCheckReponse();
                                break;
                            case SELFDIAGNOSIS.PHOTO:
                                GetSystemCheckReponse();
                                break;
                            case SELFDIAGNOSIS.TEM_HUM:
                                TempHumStatusResponse();
                                break;
                            case SELFDIAGNOSIS.SYSTEMERROR:
                                GetSystemErrorReponse();
                                break;
                            case SELFDIAGNOSIS.BOOTINGCHECK:
                                InitializeCheckReponse();
                                break;
                        }
                    } break;
                // Camera-driver replies share the camera-reset handler with the firmware 'C' sub.
                case DEVICEID.CAMERADRIVER:
                    {
                        CameraResetReponse();
                    } break;
                // Under this module the sub byte is read as a self-diagnosis code: an
                // acknowledgement or an error report.
                case DEVICEID.LAST_CONTROL:
                    {
                        diagnosis = (SELFDIAGNOSIS)m_Data[1];
                        switch (diagnosis)
                        {
                            case SELFDIAGNOSIS.ACKSIGNAL:
                                GetSystemAckReponse();
                                break;
                            case SELFDIAGNOSIS.SYSTEMERROR:
                                GetSystemErrorReponse();
                                break;
                        }
                    } break;
            }
        }

        /// <summary>
        /// Module 'S' and sub 'U' match SELFDIAGNOSIS and COMM_ENABLE. No reply handler covers that
        /// sub, so nothing waits for an answer; the type byte is the constructor's default.
        /// </summary>
        public void SystemComEnableRequest(bool bEnable)
        {
            Packet packet = new Packet();
            packet.Mid = (byte)'S';
            packet.Sid = (byte)'U';
            packet.Data = bEnable ? (byte)0x30 : (byte)0x31;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
        }

        /// <summary>
        /// Limit-sensor reply: axis letter at m_Data[1], sensor at m_Data[4]. Each axis marked
        /// moving is cleared if it is the reporting axis, otherwise bWarning is raised. During an
        /// XY move an 'X' error clears m_moveX, keeps m_moveY and sets bWarning. A filter error
        /// only resets the filter state; an axis error sets the limit flag and calls
        /// OccurLimitSensorError.
        /// </summary>
        public void AxisSensorErrorResponse()
        {
            byte axis = m_Data[1];
            byte sensor = m_Data[4];
            m_Delegate.SerialLog?.Invoke(string.Format("limit sensor error axis {0} / sensor {1}", Convert.ToChar(axis), Convert.ToChar(sensor)));
            bool bWarning = false;
            if (m_moveX == true)
            {
                if (axis == (byte)'X') m_moveX = false;
                else bWarning = true;
            }
            if (m_moveY == true)
            {
                if (axis == (byte)'Y') m_moveY = false;
                else bWarning = true;
            }
            if (m_moveZ == true)
            {
                if (axis == (byte)'Z') m_moveZ = false;
                else bWarning = true;
            }

            if (axis == (byte)'F')
            {
                m_ResponseStatus.m_FilterStatus = Global.CHANNEL.NONE;
                m_ResponseStatus.m_bErrorReponse = true;
                m_Delegate.SerialLog?.Invoke(string.Format("@@@@@@@@@ Filter Changer Move Errer2 : occured error!!!", 0));
            }
            else
            {
                m_bLimitSensorError = true;
                m_Delegate.OccurLimitSensorError?.Invoke(axis, sensor, bWarning);
            }
        }

        /// <summary>
        /// Heating requests have no port or download gate; the packet stays queued while the port
        /// is closed and goes out once the writer finds it open, unless a writer restart drops it.
        /// </summary>
        public void HeatingReadyStatusRequest()
        {
            Packet packet = new Packet();
            packet.Mid = 0x48;//Heating
            packet.Sid = 0x52;//Read
            m_ResponseStatus.m_bHeatingReadyResponse = false;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
        }

        /// <summary>
        /// Payload byte '1' means ready, any other byte not ready; the flag is set after the
        /// callback has run.
        /// </summary>
        private void HeatingReadyStatusResponse()
        {
            m_ResponseStatus.m_bHeatingReady = m_Data[3] == '1' ? true : false;
            m_Delegate.HeatingReadyStatus?.Invoke(m_ResponseStatus.m_bHeatingReady);
            m_ResponseStatus.m_bHeatingReadyResponse = true;
        }

        /// <summary>
        /// Payload is a code byte then six Int16 values high byte first: x temp, x percent, y temp,
        /// y percent, z temp, z percent. For x_temp 370 (0x0172) the bytes are 0x01 then 0x72; a
        /// negative value such as -1 becomes 0xFF 0xFF. No response flag is cleared, so nothing
        /// here tracks the answer.
        /// </summary>
        public void HeatingWriteSettingRequest(Int16 x_temp, Int16 x_percent, Int16 y_temp, Int16 y_percent, Int16 z_temp, Int16 z_percent)
        {
            Packet packet = new Packet();
            packet.Mid = 0x48;//Heating
            packet.Sid = 0x54;//Write
            byte[] data = new byte[13];
            int index = 0;
            data[index++] = 0x77;

            data[index++] = (byte)((x_temp >> 8) & 0xff);
            data[index++] = (byte)((x_temp & 0xff));
            data[index++] = (byte)((x_percent >> 8) & 0xff);
            data[index++] = (byte)((x_percent & 0xff));

            data[index++] = (byte)((y_temp >> 8) & 0xff);
            data[index++] = (byte)((y_temp & 0xff));
            data[index++] = (byte)((y_percent >> 8) & 0xff);
            data[index++] = (byte)((y_percent & 0xff));

            data[index++] = (byte)((z_temp >> 8) & 0xff);
            data[index++] = (byte)((z_temp & 0xff));
            data[index++] = (byte)((z_percent >> 8) & 0xff);
            data[index++] = (byte)((z_percent & 0xff));
                                 
            packet.DataBuffer = data;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
        }

        /// <summary>
        /// Sends the code byte that the reply handler checks for; the reply comes back under sub
        /// HEATING.
        /// </summary>
        public void HeatingReadSettingRequest()
        {
            Packet packet = new Packet();
            packet.Mid = 0x48;//Heating
            packet.Sid = 0x54;//Write
            packet.Data = 0x72; //read : 0x72
            m_ResponseStatus.m_bHeatingReadSetting = false;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
        }

        /// <summary>
        /// Expects the code byte at m_Data[3] and six Int16 values from m_Data[4], high byte first.
        /// C# evaluates operands left to right, so the first index++ reads the high byte and the
        /// second the low byte. The flag is set even when the code byte differs, but the callback
        /// runs only when it matches.
        /// </summary>
        private void HeatingReadSettingResponse()
        {
            int index = 3;
            if (m_Data[index++] == 0x72)//response data read code equal 0x72
            {
                Int16 x_temp = (Int16)((m_Data[index++] << 8) | m_Data[index++]);
                Int16 x_percent = (Int16)((m_Data[index++] << 8) | m_Data[index++]);
                Int16 y_temp = (Int16)((m_Data[index++] << 8) | m_Data[index++]);
                Int16 y_percent = (Int16)((m_Data[index++] << 8) | m_Data[index++]);
                Int16 z_temp = (Int16)((m_Data[index++] << 8) | m_Data[index++]);
                Int16 z_percent = (Int16)((m_Data[index++] << 8) | m_Data[index++]);
                m_Delegate.HeatingReadStatus?.Invoke(x_temp, x_percent, y_temp, y_percent, z_temp, z_percent);
            }
            m_ResponseStatus.m_bHeatingReadSetting = true;
        }

        public void HeatingReadTempRequest()
        {
            Packet packet = new Packet();
            packet.Mid = 0x48;//Heating
            packet.Sid = 0x6D;//Temp: m
            m_ResponseStatus.m_bHeatingReadTemp = false;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        /// <summary>
        /// Three Int16 temperatures, high byte first, from m_Data[3] to m_Data[8]; a shorter reply
        /// throws before the flag is set.
        /// </summary>
        private void HeatingReadTempResponse()
        {
            int index = 3;
            Int16 x_temp = (Int16)((m_Data[index++] << 8) | m_Data[index++]);
            Int16 y_temp = (Int16)((m_Data[index++] << 8) | m_Data[index++]);
            Int16 z_temp = (Int16)((m_Data[index++] << 8) | m_Data[index++]);
            m_Delegate.HeatingReadTemp?.Invoke(x_temp, y_temp, z_temp);
            m_ResponseStatus.m_bHeatingReadTemp = true;
        }

        public void HeatingReadVersionRequest()
        {
            Packet packet = new Packet();
            packet.Mid = 0x48;//Heating
            packet.Sid = 0x56;//Version
            m_ResponseStatus.m_bHeatingReadVersion = false;
            byte[] buffer = packet.MakePacket();
            SendQueue(buffer, 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        /// <summary>
        /// Takes exactly 18 bytes from m_Data[3] as ASCII text, so the reply needs at least 21 data
        /// bytes; trailing zero bytes become '\0' characters in the string.
        /// </summary>
        private void HeatingReadVersionResponse()
        {
            byte[] received = new byte[18];
            Array.Copy(m_Data, 3, received, 0, received.Length);
            string tmp = System.Text.Encoding.ASCII.GetString(received);
            m_Delegate.HeatingReadVersion?.Invoke(tmp);
            m_ResponseStatus.m_bHeatingReadVersion = true;
        }

        /// <summary>
        /// Channel to LED: GFP uses the blue LED, RFP green, DAPI the DAPI LED, and any other
        /// channel, BRIGHT included, white. BRIGHT sends power as given; other channels send power
        /// × 10 cut to a byte, so 12 gives 120 but 26 gives 260 &amp; 0xFF = 4. Returns the byte
        /// actually sent.
        /// </summary>
        public byte LedPowerRequest(Global.CHANNEL mode, byte power)
        {
            Packet packet = new Packet();
            packet.Mid = 0x4c;
            packet.Sid = (byte)LED.WHITE;
            switch (mode)
            {
                case Global.CHANNEL.GFP:
                    packet.Sid = (byte)LED.BLUE;
                    break;
                case Global.CHANNEL.RFP:
                    packet.Sid = (byte)LED.GREEN;
                    break;
                case Global.CHANNEL.DAPI:
                    packet.Sid = (byte)LED.DAPI;
                    break;
            }
            if (mode == Global.CHANNEL.BRIGHT)
            {
                packet.Data = power;
            }
            else
            {
                packet.Data = power == 0 ? (byte)0 : (byte)(power * 10);
            }
            // LED state is NONE until the reply arrives, so a waiter can tell an answered request
            // from an old state.
            m_ResponseStatus.m_bLedControl = false;
            m_ResponseStatus.m_LedStatus = Global.CHANNEL.NONE;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            return packet.Data;
        }

        /// <summary>
        /// Maps the reply's sub byte back to a channel; an unknown sub leaves the status at NONE
        /// but still marks the request answered.
        /// </summary>
        private void LedPowerReponse()
        {
            if (this.m_Data[1] == (byte)LED.WHITE)
            {
                m_ResponseStatus.m_LedStatus = Global.CHANNEL.BRIGHT;
            }
            else if (this.m_Data[1] == (byte)LED.BLUE)
            {
                m_ResponseStatus.m_LedStatus = Global.CHANNEL.GFP;
            }
            else if (this.m_Data[1] == (byte)LED.GREEN)
            {
                m_ResponseStatus.m_LedStatus = Global.CHANNEL.RFP;
            }
            else if (this.m_Data[1] == (byte)LED.DAPI)
            {
                m_ResponseStatus.m_LedStatus = Global.CHANNEL.DAPI;
            }

            m_ResponseStatus.m_bLedControl = true;
        }

		/// <summary>
		/// Returns the byte actually sent so the caller can record the state it asked for.
		/// </summary>
		public byte UVControlRequest(bool bOn)
		{
			Packet packet = new Packet();
			packet.Mid = 0x4c;
			packet.Sid = (byte)LED.UV;
			packet.Data = bOn ? (byte)0x31 : (byte)0;
			m_ResponseStatus.m_bUVControl = false;
			SendQueue(packet.MakePacket(), 0, packet.TotalLength);
			return packet.Data;
		}

        private void UVControlReponse()
        {
            m_ResponseStatus.m_bUVControl = true;
        }

        /// <summary>
        /// Payload is 'S', 'r' and four zero bytes; the reply comes back as a point-set reply with
        /// an axis sub and goes to StageInitialPointReponse. The per-axis flags are cleared only by
        /// the write request.
        /// </summary>
        public void StageInitialPointReadRequest(STAGE axis)
        {
            if (GetSerialStatus() == false || m_bFirmDown) return;
            
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.STAGE;
            packet.Sid = (byte)axis;// X, Y, Z
            packet.DataType = (byte)'C';
            byte[] buffer = new byte[6];
            buffer[0] = (byte)'S';
            buffer[1] = (byte)'r';

            packet.DataBuffer = buffer;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        /// <summary>
        /// Has no port or download gate; it queues whenever called.
        /// </summary>
        public void StageSerialNoRequest()
        {
            Packet packet = new Packet();
            packet.Mid = 0x44;
            packet.Sid = (byte)'S';
            packet.DataType = (byte)'C';
            byte[] buffer = new byte[1];
            buffer[0] = (byte)'r';

            packet.DataBuffer = buffer;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        /// <summary>
        /// Axis is X_DETAIL, Y_DETAIL or Z_DETAIL ('X', 'Y', 'Z'); since ZERO equals Z_DETAIL
        /// either one clears the Z flag. Payload is 'S', 'w' and the Int32 point encoded by
        /// ClassFunctions.BytesToInt.
        /// </summary>
        public void StageInitialPointRequest(STAGE axis, int point)
        {
            if (GetSerialStatus() == false || m_bFirmDown) return;
            
            if (axis == STAGE.X_DETAIL) m_ResponseStatus.m_bResponseInitialPointX = false;
            if (axis == STAGE.Y_DETAIL) m_ResponseStatus.m_bResponseInitialPointY = false;
            if (axis == STAGE.Z_DETAIL) m_ResponseStatus.m_bResponseInitialPointZ = false;
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.STAGE;
            packet.Sid = (byte)axis;// X, Y, Z
            packet.DataType = (byte)'C';
            byte[] buffer = new byte[6];
            buffer[0] = (byte)'S';
            buffer[1] = (byte)'w';
            Array.Copy(ClassFunctions.BytesToInt(point), 0, buffer, 2, 4);

            packet.DataBuffer = buffer;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        /// <summary>
        /// The zero point is the Int32 at m_Data[5]; the sub byte picks which axis flag is set and
        /// is passed to the callback as a STAGE value.
        /// </summary>
        private void StageInitialPointReponse()
        {
            int nZero = ClassFunctions.IntToBytes(this.m_Data, 5);
            m_Delegate.ReadStageZeroPoint?.Invoke((SERIAL.STAGE)m_Data[1], nZero);
            if (m_Data[1] == (byte)'X') m_ResponseStatus.m_bResponseInitialPointX = true;
            if (m_Data[1] == (byte)'Y') m_ResponseStatus.m_bResponseInitialPointY = true;
            if (m_Data[1] == (byte)'Z') m_ResponseStatus.m_bResponseInitialPointZ = true;
        }

        /// <summary>
        /// Axis is X_DETAIL, Y_DETAIL or STAGE.ZERO for Z. A profile equal to the cached one is not
        /// sent. Payload is 'M', 'w', the speed byte, then acceleration and reduction high byte
        /// first.
        /// </summary>
        public void StageMotionRequest(STAGE axis, MOTORPROFILEPARAM param)
        {
            if (GetSerialStatus() == false || m_bFirmDown) return;
            
            // && binds tighter than ||, so each axis line forms its own group.
            if ((axis == STAGE.X_DETAIL && param.Speed == m_curXSpeed && param.Accelate == m_curXAccelate && param.Reduction == m_curXReduction) ||
                axis == STAGE.Y_DETAIL && param.Speed == m_curYSpeed && param.Accelate == m_curYAccelate && param.Reduction == m_curYReduction ||
                axis == STAGE.ZERO && param.Speed == m_curZSpeed && param.Accelate == m_curZAccelate && param.Reduction == m_curZReduction)
                return;

            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.STAGE;
            packet.Sid = (byte)axis;// X, Y, Z
            packet.DataType = (byte)'C';
            byte[] buffer = new byte[7];
            buffer[0] = (byte)'M';
            buffer[1] = (byte)'w';
            buffer[2] = param.Speed;
            buffer[3] = (byte)((param.Accelate >> 8) & 0xff);
            buffer[4] = (byte)(param.Accelate & 0xff);
            buffer[5] = (byte)((param.Reduction >> 8) & 0xff);
            buffer[6] = (byte)(param.Reduction & 0xff);

            packet.DataBuffer = buffer;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;

            // Only the Z cache is updated on send; X and Y caches change only when a profile reply
            // arrives.
            if (axis == STAGE.ZERO)
            {
                m_curZSpeed = param.Speed;
                m_curZAccelate = param.Accelate;
                m_curZReduction = param.Reduction;
            }
        }

        /// <summary>
        /// The reply goes to StageMotionReponse, which sets the flag cleared here.
        /// </summary>
        public void StageMotionReadRequest(STAGE axis)
        {
            if (GetSerialStatus() == false || m_bFirmDown) return;
            
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.STAGE;
            packet.Sid = (byte)axis;            // X, Y, Z
            packet.DataType = (byte)'C';
            byte[] buffer = new byte[2];
            buffer[0] = (byte)'M';
            buffer[1] = (byte)'r';
            packet.DataBuffer = buffer;
            m_ResponseStatus.m_bStageMotionReadReponse = false;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        /// <summary>
        /// Unlike the stage profile, the filter profile sends speed as two bytes, high first, so
        /// the payload is 8 bytes.
        /// </summary>
        public void FilterMotionRequest(MOTORPROFILEPARAM param)
        {
            if (GetSerialStatus() == false || m_bFirmDown) return;
            
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.STAGE;
            packet.Sid = (byte)STAGE.FILTER;
            packet.DataType = (byte)'C';
            byte[] buffer = new byte[8];
            buffer[0] = (byte)'M';
            buffer[1] = (byte)'w';
            buffer[2] = (byte)((param.Speed >> 8) & 0xff);
            buffer[3] = (byte)(param.Speed & 0xff);
            buffer[4] = (byte)((param.Accelate >> 8) & 0xff);
            buffer[5] = (byte)(param.Accelate & 0xff);
            buffer[6] = (byte)((param.Reduction >> 8) & 0xff);
            buffer[7] = (byte)(param.Reduction & 0xff);

            packet.DataBuffer = buffer;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        public void FilterMotionReadRequest()
        {
            if (GetSerialStatus() == false || m_bFirmDown) return;
            
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.STAGE;
            packet.Sid = (byte)STAGE.FILTER;
            packet.DataType = (byte)'C';
            byte[] buffer = new byte[2];
            buffer[0] = (byte)'M';
            buffer[1] = (byte)'r';
            packet.DataBuffer = buffer;
            m_ResponseStatus.m_bFilterMotionReadReponse = false;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        /// <summary>
        /// Payload 'D', 'r', 'S'. The reply is routed through the 'D' case with sub 'F', and its
        /// distance kind 'S' matches FILTER.STROKE there because STROKE and DISTANCE_SHORT share
        /// the value.
        /// </summary>
        public void FilterShortDistanceReadRequest()
        {
            if (GetSerialStatus() == false || m_bFirmDown) return;
            
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.STAGE;
            packet.Sid = (byte)STAGE.FILTER;
            packet.DataType = (byte)'C';
            byte[] buffer = new byte[3];
            buffer[0] = (byte)'D';  //Distance
            buffer[1] = (byte)'r';  //Read
            buffer[2] = (byte)'S';  //short
            packet.DataBuffer = buffer;
            m_ResponseStatus.m_bFilterShortDistanceReponse = false;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        /// <summary>
        /// Distance is the 16-bit value at m_Data[6] decoded by ClassFunctions.ShortToBytes and
        /// reinterpreted as unsigned, so -1 becomes 65535.
        /// </summary>
        private void FilterShortDistanceReadResponse()
        {
            UInt16 distance = (UInt16)ClassFunctions.ShortToBytes(m_Data, 6);
            m_ResponseStatus.m_FilterShortDistance = distance;
            m_Delegate.ReadShortDistance?.Invoke(distance);
            m_ResponseStatus.m_bFilterShortDistanceReponse = true;
        }

        /// <summary>
        /// Distance goes high byte first: 1000 (0x03E8) is sent as 0x03, 0xE8. No response flag is
        /// involved.
        /// </summary>
        public void FilterShortDistanceWriteRequest(UInt16 distance)
        {
            if (GetSerialStatus() == false || m_bFirmDown) return;
            
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.STAGE;
            packet.Sid = (byte)STAGE.FILTER;
            packet.DataType = (byte)'C';
            byte[] buffer = new byte[5];
            buffer[0] = (byte)'D';  //Distance
            buffer[1] = (byte)'w';  //Write
            buffer[2] = (byte)'S';  //short
            buffer[3] = (byte)((distance) >> 8);
            buffer[4] = (byte)((distance) & 0xff);
            packet.DataBuffer = buffer;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        /// <summary>
        /// Same as the short read with kind 'L'; the reply is recognised by FILTER.DISTANCE_LONG.
        /// </summary>
        public void FilterLongDistanceReadRequest()
        {
            if (GetSerialStatus() == false || m_bFirmDown) return;
            
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.STAGE;
            packet.Sid = (byte)STAGE.FILTER;
            packet.DataType = (byte)'C';
            byte[] buffer = new byte[3];
            buffer[0] = (byte)'D';  //Distance
            buffer[1] = (byte)'r';  //Read
            buffer[2] = (byte)'L';  //Long
            packet.DataBuffer = buffer;
            m_ResponseStatus.m_bFilterLongDistanceReponse = false;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        private void FilterLongDistanceReadResponse()
        {
            UInt16 distance = (UInt16)ClassFunctions.ShortToBytes(m_Data, 6);
            m_ResponseStatus.m_FilterLongDistance = distance;
            m_Delegate.ReadLongDistance?.Invoke(distance);
            m_ResponseStatus.m_bFilterLongDistanceReponse = true;
        }

        /// <summary>
        /// Same layout as the short write with kind 'L'.
        /// </summary>
        public void FilterLongDistanceWriteRequest(UInt16 distance)
        {
            if (GetSerialStatus() == false || m_bFirmDown) return;
            
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.STAGE;
            packet.Sid = (byte)STAGE.FILTER;
            packet.DataType = (byte)'C';
            byte[] buffer = new byte[5];
            buffer[0] = (byte)'D';  //Distance
            buffer[1] = (byte)'w'; //Write
            buffer[2] = (byte)'L';  //Long
            buffer[3] = (byte)((distance) >> 8);
            buffer[4] = (byte)((distance) & 0xff);
            packet.DataBuffer = buffer;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        /// <summary>
        /// Axis replies: speed byte at m_Data[5] minus 60 in byte arithmetic (80 gives 20, 50 wraps
        /// to 246), then acceleration at 6 and 7 and reduction at 8 and 9, high byte first. The
        /// filter reply is laid out one byte later. Axis values become the cache that
        /// StageMotionRequest compares against.
        /// </summary>
        private void StageMotionReponse()
        {
            byte speed = (byte)(m_Data[5] - 60);
            Int16 accelate = (Int16)((m_Data[6] << 8) | m_Data[7]);
            Int16 reduction = (Int16)((m_Data[8] << 8) | m_Data[9]);
            if (m_Data[1] == 'X')
            {
                m_curXSpeed = speed;
                m_curXAccelate = accelate;
                m_curXReduction = reduction;
                m_Delegate.ReadMotionProfile?.Invoke(STAGE.X_DETAIL, speed, accelate, reduction);
                m_ResponseStatus.m_bStageMotionReadReponse = true;
            }
            else if (m_Data[1] == 'Y')
            {
                m_curYSpeed = speed;
                m_curYAccelate = accelate;
                m_curYReduction = reduction;
                m_Delegate.ReadMotionProfile?.Invoke(STAGE.Y_DETAIL, speed, accelate, reduction);
                m_ResponseStatus.m_bStageMotionReadReponse = true;
            }
            else if (m_Data[1] == 'Z')
            {
                m_curZSpeed = speed;
                m_curZAccelate = accelate;
                m_curZReduction = reduction;
                m_Delegate.ReadMotionProfile?.Invoke(STAGE.ZERO, speed, accelate, reduction);
                m_ResponseStatus.m_bStageMotionReadReponse = true;
            }
            else if (m_Data[1] == (byte)'F')
            {
                speed = m_Data[6];
                accelate = (Int16)((m_Data[7] << 8) | m_Data[8]);
                reduction = (Int16)((m_Data[9] << 8) | m_Data[10]);
                m_Delegate.FilterProfileRead?.Invoke(speed, accelate, reduction);
                m_ResponseStatus.m_bFilterMotionReadReponse = true;
            }
        }

        /// <summary>
        /// Sub STAGEINIT ('W') with data 'Z'; no response flag is cleared.
        /// </summary>
        public void StageZeroPositionRequest()
        {
            if (GetSerialStatus() == false || m_bFirmDown) return;
            
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.STAGE;
            packet.Sid = (byte)STAGE.STAGEINIT;
            packet.DataType = (byte)'C';
            packet.Data = (byte)'Z';
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        /// <summary>
        /// Shares sub 'S' with StageHoldingRequest; the first payload byte ('M' here, 'H' there)
        /// tells them apart.
        /// </summary>
        public void StageJustHoldingRequest(bool enable)
        {
            if (GetSerialStatus() == false || m_bFirmDown) return;
            
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.STAGE;
            packet.Sid = (byte)'S';
            packet.DataType = (byte)'C';
            byte[] buffer = new byte[2];
            buffer[0] = (byte)'M';
            buffer[1] = enable ? (byte)0x31 : (byte)0x30;
            packet.DataBuffer = buffer;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        /// <summary>
        /// Sends the all-axes stop only when some axis is marked as moving.
        /// </summary>
        public void StageMoveStopRequest()
        {
            if (m_moveX == true || m_moveY == true || m_moveZ == true)
            {
                StageMoveAllStopRequest();
            }
        }

        /// <summary>
        /// Data 'B' when Z is moving, otherwise 'A'. It marks the move as answered so waiters stop
        /// waiting and clears the stop flag, which StageXYMoveReponse and StageXYZMoveReponse set.
        /// The axis flags are cleared by the move replies, not here.
        /// </summary>
        private void StageMoveAllStopRequest()
        {
            if (GetSerialStatus() == false || m_bFirmDown) return;
            
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.STAGE;
            packet.Sid = (byte)STAGE.STOP;
            packet.DataType = (byte)'C';
            if (this.m_moveZ == true) packet.Data = (byte)'B';
            else packet.Data = (byte)'A';
            this.m_ResponseStatus.m_bStageMoveStopReponse = false;
            this.m_ResponseStatus.m_bStageMoveReponse = true;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        /// <summary>
        /// Axis stop: sub is the axis letter and data 'Q'; for an axis other than X, Y and Z the
        /// sub stays 0.
        /// </summary>
        public void StageMoveStopRequest(Global.STAGE_AXIS axis)
        {
            if (GetSerialStatus() == false || m_bFirmDown) return;
            
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.STAGE;
            if (axis == Global.STAGE_AXIS.X)
                packet.Sid = (byte)'X';
            else if (axis == Global.STAGE_AXIS.Y)
                packet.Sid = (byte)'Y';
            else if (axis == Global.STAGE_AXIS.Z)
                packet.Sid = (byte)'Z';
            packet.DataType = (byte)'C';
            packet.Data = (byte)STAGE.STOP;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        public void StageMoveStopResponse()
        {

        }

        /// <summary>
        /// Holding on or off; no response flag is cleared.
        /// </summary>
        public void StageHoldingRequest(bool enable)
        {
            if (GetSerialStatus() == false || m_bFirmDown) return;
            
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.STAGE;
            packet.Sid = (byte)'S';
            packet.DataType = (byte)'C';
            byte[] buffer = new byte[2];
            buffer[0] = (byte)STAGE.HOLDING;
            buffer[1] = enable ? (byte)0x31 : (byte)0x30;
            packet.DataBuffer = buffer;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
        }

        /// <summary>
        /// The reply comes back with payload code 'P' and is read by StageHoldingStatusReponse.
        /// </summary>
        public void StageHoldingStatusRequest()
        {
            if (GetSerialStatus() == false || m_bFirmDown) return;
            
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.STAGE;
            packet.Sid = (byte)'S';
            packet.DataType = (byte)'C';
            packet.Data = (byte)0x50;//read holding status : b01010000
            m_ResponseStatus.m_bStageHoldingStatusReponse = false;
            m_ResponseStatus.m_bStageHoldingStatus = false;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
        }

        /// <summary>
        /// Payload byte at m_Data[4]: '1' means holding, anything else not holding.
        /// </summary>
        private void StageHoldingStatusReponse()
        {
            m_ResponseStatus.m_bStageHoldingStatus = m_Data[4] == '1' ? true : false;
            m_ResponseStatus.m_bStageHoldingStatusReponse = true;
        }
        
        /// <summary>
        /// The bResponse choice is kept in a field, so the latest request decides whether the next
        /// position reply is forwarded to CheckStagePosition.
        /// </summary>
        public void StagePositionReadRequest(bool bResponse)
        {
            if (GetSerialStatus() == false || m_bFirmDown) return;
            
            m_bReadResponse = bResponse;
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.STAGE;
            packet.Sid = (byte)STAGE.STAGEINIT;
            packet.DataType = (byte)'C';
            packet.Data = (byte)'C';//read position: b01000011
            m_ResponseStatus.m_bStagePositionReadReponse = false;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        /// <summary>
        /// Stage error reply (payload code 'E'): axis at m_Data[1], error code at m_Data[4], both
        /// passed on as raw bytes.
        /// </summary>
        public void StageMoveErrorReponse()
        {
            byte axis = this.m_Data[1];
            byte error = this.m_Data[4];
            this.m_Delegate.StageMoveError?.Invoke(axis, error);
        }

        /// <summary>
        /// X, Y and Z are Int32 values at 6, 11 and 16, five bytes apart, so one unread byte
        /// precedes each value after the first. The frame needs at least 20 data bytes. The flag is
        /// set before the optional callback.
        /// </summary>
        private void StagePositionReadReponse()
        {
            this.m_StagePosition.X = ClassFunctions.IntToBytes(this.m_Data, 6);
            this.m_StagePosition.Y = ClassFunctions.IntToBytes(this.m_Data, 11);
            this.m_StagePosition.Z = ClassFunctions.IntToBytes(this.m_Data, 16);
            m_ResponseStatus.m_bStagePositionReadReponse = true;
            if (m_bReadResponse)
            {
                m_Delegate.CheckStagePosition?.Invoke(m_StagePosition);
            }
        }

        public void StagePointSetRequest()
        {
            if (GetSerialStatus() == false || m_bFirmDown) return;
            
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.STAGE;
            packet.Sid = (byte)STAGE.STAGEINIT;
            packet.DataType = (byte)'C';
            packet.Data = (byte)'S';//position set: 01010011
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        private void StagePointSetReponse()
        {
            byte point = this.m_Data[4];
            Int32 x = ClassFunctions.IntToBytes(this.m_Data, 6);
            Int32 y = ClassFunctions.IntToBytes(this.m_Data, 11);
            Int32 z = ClassFunctions.IntToBytes(this.m_Data, 16);
        }

        /// <summary>
        /// Payload 'M', '1' (absolute move, per its comment) and the point number.
        /// </summary>
        public void StagePointMoveRequest(byte point)
        {
            if (GetSerialStatus() == false || m_bFirmDown) return;
            
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.STAGE;
            packet.Sid = (byte)STAGE.STAGEINIT;
            packet.DataType = (byte)'C';
            byte[] buffer = new byte[3];
            buffer[0] = (byte)'M';
            buffer[1] = (byte)'1';  //move absolute
            buffer[2] = point;
            packet.DataBuffer = buffer;
            m_ResponseStatus.m_bStageMoveReponse = false;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        /// <summary>
        /// Single-axis move completion: the sub ('x', 'y' or 'z') selects the axis, the new
        /// coordinate is the Int32 at m_Data[3], and that axis is no longer marked as moving. The
        /// flag and both callbacks follow even when decoding failed.
        /// </summary>
        private void StagePointMoveReponse(STAGE axis)
        {
            try
            {
                if (axis == STAGE.X_MOVE)
                {
                    this.m_StagePosition.X = ClassFunctions.IntToBytes(this.m_Data, 3);
                    this.m_moveX = false;
                }
                if (axis == STAGE.Y_MOVE)
                {
                    this.m_StagePosition.Y = ClassFunctions.IntToBytes(this.m_Data, 3);
                    this.m_moveY = false;
                }
                if (axis == STAGE.Z_MOVE)
                {
                    this.m_StagePosition.Z = ClassFunctions.IntToBytes(this.m_Data, 3);
                    this.m_moveZ = false;
                }                
            }
            catch (Exception e)
            {
                m_Delegate.SerialLog?.Invoke(string.Format("@ClassSerial: StagePointMoveReponse fail.: ", 0) + e.StackTrace);
            }
            m_ResponseStatus.m_bStageMoveReponse = true;
            m_Delegate.CheckStagePosition?.Invoke(m_StagePosition);
            m_Delegate.StagePulseComplete?.Invoke();
        }

        /// <summary>
        /// Gated by port, download mode and, unless bForce, the timelapse pause check. A distance
        /// of 0 is sent as 1, so the request still moves one unit. Exactly one axis is marked
        /// moving; any axis other than X and Y is sent as Z. Payload is the direction sign, 'd' and
        /// the Int32 distance.
        /// </summary>
        public void StageMoveRequest(Global.STAGE_AXIS axis, Global.STAGE_DIRECTION direction, int Distance, bool bSingleMotion, bool bForce = false)
        {
            if (GetSerialStatus() == false || m_bFirmDown) return;
            if (bForce == false && m_Delegate.TimelapsePauseCheck()) return;

            if (Distance == 0)
                Distance = 1;

            this.m_moveX = (axis == Global.STAGE_AXIS.X ? true : false);
            this.m_moveY = (axis == Global.STAGE_AXIS.Y ? true : false);
            this.m_moveZ = (axis == Global.STAGE_AXIS.Z ? true : false);
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.STAGE;
            packet.Sid = (byte)(axis == Global.STAGE_AXIS.X ? STAGE.X_DETAIL : (axis == Global.STAGE_AXIS.Y ? STAGE.Y_DETAIL : STAGE.Z_DETAIL));// X, Y, Z
            packet.DataType = (byte)'C';
            byte[] buffer = new byte[6];
            buffer[0] = (byte)(direction == Global.STAGE_DIRECTION.FORWARD ? '+' : '-');
            buffer[1] = (byte)'d';
            Array.Copy(ClassFunctions.BytesToInt(Distance), 0, buffer, 2, 4);

            packet.DataBuffer = buffer;
            m_ResponseStatus.m_bStageMoveReponse = false;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        /// <summary>
        /// Reply with payload code 'I': signals pulse completion and marks the move answered.
        /// </summary>
        private void StageMoveReponse()
        {
            this.m_Delegate.StagePulseComplete?.Invoke();
            m_ResponseStatus.m_bStageMoveReponse = true;
        }

        /// <summary>
        /// Axes are marked moving only when their distance is positive, and Z is cleared. Payload
        /// is 10 bytes: sign and Int32 for X, then for Y. The sub is remembered for
        /// StageLogRequest.
        /// </summary>
        public void StageXYMoveRequest(Global.STAGE_DIRECTION Xdirection, int Xdistance, Global.STAGE_DIRECTION Ydirection, int Ydistance, bool bSingleMotion)
        {
            if (GetSerialStatus() == false || m_bFirmDown) return;
            if (m_Delegate.TimelapsePauseCheck()) return;

            this.m_moveX = (Xdistance > 0);
            this.m_moveY = (Ydistance > 0);
            this.m_moveZ = false;
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.STAGE;
            packet.Sid = (byte)STAGE.XY_DETAIL;
            packet.DataType = (byte)'C';
            int index = 0;
            byte[] buffer = new byte[10];
            buffer[index++] = (byte)(Xdirection == Global.STAGE_DIRECTION.FORWARD ? '+' : '-');
            Array.Copy(ClassFunctions.BytesToInt(Xdistance), 0, buffer, index, 4);
            index += 4;
            buffer[index++] = (byte)(Ydirection == Global.STAGE_DIRECTION.FORWARD ? '+' : '-');
            Array.Copy(ClassFunctions.BytesToInt(Ydistance), 0, buffer, index, 4);
            index += 4;

            packet.DataBuffer = buffer;
            m_ResponseStatus.m_bStageMoveReponse = false;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
            m_LastStageMoveCmd = (byte)STAGE.XY_DETAIL;
        }

        /// <summary>
        /// A reply of exactly 4 data bytes carries no coordinates and changes nothing; a longer one
        /// has X at 4 and Y at 9, then clears both axes and sets the move and stop flags.
        /// </summary>
        private void StageXYMoveReponse()
        {
            if (this.m_Data.Length != 4)
            {
                try
                {
                    this.m_StagePosition.X = ClassFunctions.IntToBytes(this.m_Data, 4);
                    this.m_StagePosition.Y = ClassFunctions.IntToBytes(this.m_Data, 9);
                }
                catch (Exception e)
                {
                    m_Delegate.SerialLog?.Invoke(string.Format("@ClassSerial: StageXYMoveReponse fail.: ", 0) + e.StackTrace);
                }
                this.m_moveX = false;
                this.m_moveY = false;
                m_ResponseStatus.m_bStageMoveReponse = true;
                m_ResponseStatus.m_bStageMoveStopReponse = true;
                m_Delegate.CheckStagePosition?.Invoke(m_StagePosition);
            }
        }

        public void StageXYFilterMoveRequest(Global.STAGE_DIRECTION Xdirection, int Xdistance, Global.STAGE_DIRECTION Ydirection, int Ydistance, Global.CHANNEL channel, bool bSingleMotion)
        {
            if (GetSerialStatus() == false || m_bFirmDown) return;
            if (m_Delegate.TimelapsePauseCheck()) return;

            // Unlike the plain XY move, axes with zero distance keep whatever move flag they had.
            if (Xdistance > 0) m_moveX = true;
            if (Ydistance > 0) m_moveY = true;
            this.m_moveZ = false;
            // Filter byte: RFP sends 'G', DAPI 'R', and any other channel GFP's 'U'. Payload is 11
            // bytes: two sign-and-distance groups and the filter byte.
            FILTER tmp = FILTER.GFP;
            if (channel == Global.CHANNEL.RFP)
            {
                tmp = FILTER.RFP;
            }
            else if (channel == Global.CHANNEL.DAPI)
            {
                tmp = FILTER.DAPI;
            }
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.STAGE;
            packet.Sid = (byte)STAGE.XY_FILTER;
            packet.DataType = (byte)'C';
            int index = 0;
            byte[] buffer = new byte[11];
            buffer[index++] = (byte)(Xdirection == Global.STAGE_DIRECTION.FORWARD ? '+' : '-');
            Array.Copy(ClassFunctions.BytesToInt(Xdistance), 0, buffer, index, 4);
            index += 4;
            buffer[index++] = (byte)(Ydirection == Global.STAGE_DIRECTION.FORWARD ? '+' : '-');
            Array.Copy(ClassFunctions.BytesToInt(Ydistance), 0, buffer, index, 4);
            index += 4;
            buffer[index++] = (byte)tmp;

            packet.DataBuffer = buffer;
            m_ResponseStatus.m_bStageMoveReponse = false;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
            m_LastStageMoveCmd = (byte)STAGE.XY_FILTER;
        }

        /// <summary>
        /// Coordinates here are four bytes apart (X at 4, Y at 8) and the filter letter follows at
        /// 12. An unknown letter leaves the filter status unchanged. The axis move flags are not
        /// cleared by this reply.
        /// </summary>
        private void StageXYFilterMoveReponse()
        {
            try
            {
                int index = 4;
                m_StagePosition.X = ClassFunctions.IntToBytes(m_Data, index);
                index += 4;
                m_StagePosition.Y = ClassFunctions.IntToBytes(this.m_Data, index);
                index += 4;
                byte filter = this.m_Data[index];
                if (filter == (byte)'U')
                {
                    m_ResponseStatus.m_FilterStatus = Global.CHANNEL.GFP;
                }
                else if (filter == (byte)'G')
                {
                    m_ResponseStatus.m_FilterStatus = Global.CHANNEL.RFP;
                }
                else if (filter == (byte)'R')
                {
                    m_ResponseStatus.m_FilterStatus = Global.CHANNEL.DAPI;
                }
                
            }
            catch (Exception e)
            {
                m_Delegate.SerialLog?.Invoke(string.Format("@ClassSerial: StageXYFilterMoveReponse fail.: ", 0) + e.StackTrace);
            }
            m_Delegate.CheckStagePosition?.Invoke(m_StagePosition);
            m_ResponseStatus.m_bStageMoveReponse = true;

        }
        
        /// <summary>
        /// All three axes are flagged by positive distance; payload is 15 bytes of three
        /// sign-and-distance groups.
        /// </summary>
        public void StageXYZMoveRequest(Global.STAGE_DIRECTION Xdirection, int Xdistance, Global.STAGE_DIRECTION Ydirection, int Ydistance, Global.STAGE_DIRECTION Zdirection, int Zdistance, bool bSingleMotion)
        {
            if (GetSerialStatus() == false || m_bFirmDown) return;
            if (m_Delegate.TimelapsePauseCheck()) return;

            this.m_moveX = (Xdistance > 0);
            this.m_moveY = (Ydistance > 0);
            this.m_moveZ = (Zdistance > 0);
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.STAGE;
            packet.Sid = (byte)STAGE.XYZ_DETAIL;
            packet.DataType = (byte)'C';
            byte[] buffer = new byte[15];
            int index = 0;
            buffer[index++] = (byte)(Xdirection == Global.STAGE_DIRECTION.FORWARD ? '+' : '-');
            Array.Copy(ClassFunctions.BytesToInt(Xdistance), 0, buffer, index, 4);
            index += 4;
            buffer[index++] = (byte)(Ydirection == Global.STAGE_DIRECTION.FORWARD ? '+' : '-');
            Array.Copy(ClassFunctions.BytesToInt(Ydistance), 0, buffer, index, 4);
            index += 4;
            buffer[index++] = (byte)(Zdirection == Global.STAGE_DIRECTION.FORWARD ? '+' : '-');
            Array.Copy(ClassFunctions.BytesToInt(Zdistance), 0, buffer, index, 4);
            index += 4;

            packet.DataBuffer = buffer;
            m_ResponseStatus.m_bStageMoveReponse = false;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
            m_LastStageMoveCmd = (byte)STAGE.XYZ_DETAIL;
        }

        /// <summary>
        /// X, Y and Z at 4, 9 and 14, five bytes apart; clears all move flags and sets the move and
        /// stop flags.
        /// </summary>
        private void StageXYZMoveReponse()
        {
            try
            {
                m_StagePosition.X = ClassFunctions.IntToBytes(this.m_Data, 4);
                m_StagePosition.Y = ClassFunctions.IntToBytes(this.m_Data, 9);
                m_StagePosition.Z = ClassFunctions.IntToBytes(this.m_Data, 14);
            }
            catch (Exception e)
            {
                m_Delegate.SerialLog?.Invoke(string.Format("@ClassSerial: StageXYZMoveReponse fail.: ", 0) + e.StackTrace);
            }
            m_Delegate.CheckStagePosition?.Invoke(m_StagePosition);

            this.m_moveX = false;
            this.m_moveY = false;
            this.m_moveZ = false;
            m_ResponseStatus.m_bStageMoveReponse = true;
            m_ResponseStatus.m_bStageMoveStopReponse = true;
        }

        public void StageXYZFilterMoveRequest(Global.STAGE_DIRECTION Xdirection, int Xdistance, Global.STAGE_DIRECTION Ydirection, int Ydistance, Global.STAGE_DIRECTION Zdirection, int Zdistance, Global.CHANNEL channel, bool bSingleMotion)
        {

            if (GetSerialStatus() == false || m_bFirmDown) return;
            if (m_Delegate.TimelapsePauseCheck()) return;

            // All three flags are rewritten, unlike the XY filter move, which only sets them.
            this.m_moveX = (Xdistance > 0);
            this.m_moveY = (Ydistance > 0);
            this.m_moveZ = (Zdistance > 0);
            FILTER tmp = FILTER.GFP;
            if (channel == Global.CHANNEL.RFP)
            {
                tmp = FILTER.RFP;
            }
            else if (channel == Global.CHANNEL.DAPI)
            {
                tmp = FILTER.DAPI;
            }
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.STAGE;
            packet.Sid = (byte)STAGE.XYZ_FILTER;
            packet.DataType = (byte)'C';
            // Three direction bytes, three Int32 values and the filter byte.
            byte[] buffer = new byte[16];
            int index = 0;
            buffer[index++] = (byte)(Xdirection == Global.STAGE_DIRECTION.FORWARD ? '+' : '-');
            Array.Copy(ClassFunctions.BytesToInt(Xdistance), 0, buffer, index, 4);
            index += 4;
            buffer[index++] = (byte)(Ydirection == Global.STAGE_DIRECTION.FORWARD ? '+' : '-');
            Array.Copy(ClassFunctions.BytesToInt(Ydistance), 0, buffer, index, 4);
            index += 4;
            buffer[index++] = (byte)(Zdirection == Global.STAGE_DIRECTION.FORWARD ? '+' : '-');
            Array.Copy(ClassFunctions.BytesToInt(Zdistance), 0, buffer, index, 4);
            index += 4;
            buffer[index++] = (byte)tmp;

            packet.DataBuffer = buffer;
            m_ResponseStatus.m_bStageMoveReponse = false;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
            m_LastStageMoveCmd = (byte)STAGE.XYZ_FILTER;
        }

        /// <summary>
        /// Coordinates four bytes apart at 4, 8 and 12, filter letter at 16; clears all move flags
        /// and marks the move answered, but leaves the stop flag alone.
        /// </summary>
        private void StageXYZFilterMoveReponse()
        {
            try
            {
                int index = 4;
                m_StagePosition.X = ClassFunctions.IntToBytes(this.m_Data, index);
                index += 4;
                m_StagePosition.Y = ClassFunctions.IntToBytes(this.m_Data, index);
                index += 4;
                m_StagePosition.Z = ClassFunctions.IntToBytes(this.m_Data, index);
                index += 4;

                byte filter = this.m_Data[index];
                if (filter == (byte)'U')
                {
                    m_ResponseStatus.m_FilterStatus = Global.CHANNEL.GFP;
                }
                else if (filter == (byte)'G')
                {
                    m_ResponseStatus.m_FilterStatus = Global.CHANNEL.RFP;
                }
                else if (filter == (byte)'R')
                {
                    m_ResponseStatus.m_FilterStatus = Global.CHANNEL.DAPI;
                }
            }
            catch (Exception e)
            {
                m_Delegate.SerialLog?.Invoke(string.Format("@ClassSerial: StageXYZMoveReponse fail.: ", 0) + e.StackTrace);
            }
            m_Delegate.CheckStagePosition?.Invoke(m_StagePosition);

            this.m_moveX = false;
            this.m_moveY = false;
            this.m_moveZ = false;
            m_ResponseStatus.m_bStageMoveReponse = true;
        }

        /// <summary>
        /// Asks for the log of the last multi-axis move: 'D', 'A' and the remembered sub byte. The
        /// reply arrives with payload code 'D' and goes to StageLogReponse.
        /// </summary>
        public void StageLogRequest()
        {
            if (GetSerialStatus() == false || m_bFirmDown) return;
            if (m_Delegate.TimelapsePauseCheck()) return;
            if (m_LastStageMoveCmd == 0) return;

            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.STAGE;
            packet.Sid = (byte)STAGE.STAGEINIT;
            packet.DataType = (byte)'C';
            byte[] buffer = new byte[3];
            int index = 0;
            buffer[index++] = (byte)'D';
            buffer[index++] = (byte)'A';
            buffer[index++] = m_LastStageMoveCmd;
            packet.DataBuffer = buffer;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;

            this.m_Delegate.SerialLog?.Invoke(string.Format("request stage log {0}", (char)m_LastStageMoveCmd));
        }

        /// <summary>
        /// m_Data[4] picks the layout, and its letters equal the values StageLogRequest sends: 'A'
        /// XY_DETAIL, 'B' XYZ_DETAIL, 'C' XY_FILTER, 'D' XYZ_FILTER. Records start at 5 and take 41
        /// bytes each, so X spans 5 to 45 and Y 46 to 86; the filter byte is at 87 for 'C', and for
        /// 'D' Z spans 87 to 127 with the filter at 128.
        /// </summary>
        private void StageLogReponse()
        {
            int index = 4;
            switch (this.m_Data[index++])
            {
                case (byte)'A':
                    {
                        index = this.m_StageMoveInfo.AxisX.SetInfo(this.m_Data, index);
                        index = this.m_StageMoveInfo.AxisY.SetInfo(this.m_Data, index);
                        this.m_StageMoveInfo.AxisZ.Clear();
                        this.m_StageMoveInfo.Filter = 0;
                    } break;
                case (byte)'B':
                    {
                        index = this.m_StageMoveInfo.AxisX.SetInfo(this.m_Data, index);
                        index = this.m_StageMoveInfo.AxisY.SetInfo(this.m_Data, index);
                        index = this.m_StageMoveInfo.AxisZ.SetInfo(this.m_Data, index);
                        this.m_StageMoveInfo.Filter = 0;
                    } break;
                case (byte)'C':
                    {
                        index = this.m_StageMoveInfo.AxisX.SetInfo(this.m_Data, index);
                        index = this.m_StageMoveInfo.AxisY.SetInfo(this.m_Data, index);
                        this.m_StageMoveInfo.AxisZ.Clear();
                        this.m_StageMoveInfo.Filter = this.m_Data[index];
                    } break;
                case (byte)'D':
                    {
                        index = this.m_StageMoveInfo.AxisX.SetInfo(this.m_Data, index);
                        index = this.m_StageMoveInfo.AxisY.SetInfo(this.m_Data, index);
                        index = this.m_StageMoveInfo.AxisZ.SetInfo(this.m_Data, index);
                        this.m_StageMoveInfo.Filter = this.m_Data[index];
                    } break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Init is complete only when payload byte 'i' arrives; it then queues a position read
        /// whose reply goes to CheckStagePosition.
        /// </summary>
        private void StageInitReponse()
        {
            if (m_Data[3] == 'i')
            {
                StagePositionReadRequest(true);
                m_ResponseStatus.m_bStageInitReponse = true;
            }
        }

        /// <summary>
        /// Filter status is NONE until the move reply names a position. Channel mapping is the same
        /// as for the filter moves: RFP 'G', DAPI 'R', else 'U', followed by a zero byte.
        /// </summary>
        public void FilterChange(Global.CHANNEL channel)
        {
            if (GetSerialStatus() == false || m_bFirmDown) return;
            if (m_Delegate.TimelapsePauseCheck()) return;

            m_ResponseStatus.m_FilterStatus = Global.CHANNEL.NONE;
            FILTER tmp = FILTER.GFP;
            if (channel == Global.CHANNEL.RFP)
            {
                tmp = FILTER.RFP;
            }
            else if (channel == Global.CHANNEL.DAPI)
            {
                tmp = FILTER.DAPI;
            }
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.FILTER;
            packet.Sid = (byte)FILTER.MOVE;
            packet.DataType = (byte)'C';
            byte[] buffer = new byte[2];
            buffer[0] = (byte)tmp;
            buffer[1] = (byte)0x00;
            packet.DataBuffer = buffer;
            m_ResponseStatus.m_bFilterMove = false;
            m_ResponseStatus.m_bFilterError = false;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        /// <summary>
        /// Position letter at m_Data[3]; 'E' marks an error and leaves the status at NONE. The move
        /// flag is set in every case.
        /// </summary>
        private void FilterMoveReponse()
        {
            byte pos = this.m_Data[3];
            if (pos == (byte)'U')
            {
                m_ResponseStatus.m_FilterStatus = Global.CHANNEL.GFP;
            }
            else if (pos == (byte)'G')
            {
                m_ResponseStatus.m_FilterStatus = Global.CHANNEL.RFP;
            }
            else if (pos == (byte)'R')
            {
                m_ResponseStatus.m_FilterStatus = Global.CHANNEL.DAPI;
            }
            else if (pos == (byte)'E')
            {
                m_ResponseStatus.m_FilterStatus = Global.CHANNEL.NONE;
                m_ResponseStatus.m_bErrorReponse = true;
                m_Delegate.SerialLog?.Invoke(string.Format("@@@@@@@@@ Filter Changer Move Errer : occured error!!!", 0));
            }
            m_ResponseStatus.m_bFilterMove = true;
        }

        private void FilterMoveErrorReponse()
        {
            m_Delegate.SerialLog?.Invoke(string.Format("@@@@@@@@@ Filter Changer Errer : do not move", 0));
        }

        public void FilterRead()
        {
            if (GetSerialStatus() == false || m_bFirmDown) return;
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.FILTER;
            packet.Sid = (byte)FILTER.READ;
            packet.DataType = (byte)'C';
            m_ResponseStatus.m_bFilterRead = false;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        /// <summary>
        /// Same decoding as the move reply; an unknown letter leaves the status unchanged.
        /// </summary>
        private void FilterReadReponse()
        {
            byte pos = this.m_Data[3];
            if (pos == (byte)'U')
            {
                m_ResponseStatus.m_FilterStatus = Global.CHANNEL.GFP;
            }
            else if (pos == (byte)'G')
            {
                m_ResponseStatus.m_FilterStatus = Global.CHANNEL.RFP;
            }
            else if (pos == (byte)'R')
            {
                m_ResponseStatus.m_FilterStatus = Global.CHANNEL.DAPI;
            }
            else if (pos == (byte)'E')
            {
                m_ResponseStatus.m_FilterStatus = Global.CHANNEL.NONE;
                m_ResponseStatus.m_bErrorReponse = true;
                m_Delegate.SerialLog?.Invoke(string.Format("@@@@@@@@@ Filter Changer Read Errer : occured error!!!", 0));
            }
            m_ResponseStatus.m_bFilterRead = true;
        }

        /// <summary>
        /// All three axes use sub 'b' with '1', X and Y use 'a' with '1'; otherwise only the first
        /// requested axis of X, Y, Z is sent, with 'P', so X and Z without Y initialises X alone.
        /// With no axis the sub stays 0 and the payload is a zero byte.
        /// </summary>
        public void AxisInitialize(bool AxisX, bool AxisY, bool AxisZ)
        {
            if (GetSerialStatus() == false || m_bFirmDown) return;
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.STAGE;
            byte[] buffer = new byte[1];
            if (AxisX && AxisY && AxisZ)
            {
                packet.Sid = (byte)STAGE.XYZ_MOVE;
                buffer[0] = (byte)'1';
            }
            else if (AxisX && AxisY && !AxisZ)
            {
                packet.Sid = (byte)STAGE.XY_MOVE;
                buffer[0] = (byte)'1';
            }
            else if (AxisX)
            {
                packet.Sid = (byte)STAGE.X_DETAIL;
                buffer[0] = (byte)'P';
            }
            else if (AxisY)
            {
                packet.Sid = (byte)STAGE.Y_DETAIL;
                buffer[0] = (byte)'P';
            }
            else if (AxisZ)
            {
                packet.Sid = (byte)STAGE.ZERO;
                buffer[0] = (byte)'P';
            }

            packet.DataBuffer = buffer;
            m_ResponseStatus.m_bStageMoveReponse = false;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        /// <summary>
        /// Clears the move, read and error flags so waiters see only the answers to this init.
        /// </summary>
        public void FilterInitialize()
        {
            if (GetSerialStatus() == false || m_bFirmDown) return;
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.FILTER;
            packet.Sid = (byte)FILTER.INIT;
            packet.DataType = (byte)'C';
            m_ResponseStatus.m_bFilterMove = false;
            m_ResponseStatus.m_bFilterRead = false;
            m_ResponseStatus.m_bFilterError = false;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        /// <summary>
        /// Payload 'S', 'r' and the direction value as a byte. The reply is a point-set reply with
        /// sub 'F' and goes to FilterStrokeReadResponse.
        /// </summary>
        public void FilterStrokeRead(Global.FILTERSTOKE_DIRECTION direction)
        {
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.STAGE;
            packet.Sid = (byte)STAGE.FILTER;
            packet.DataType = (byte)'C';
            byte[] buffer = new byte[3];
            buffer[0] = (byte)'S';//Stroke
            buffer[1] = (byte)'r';
            buffer[2] = (byte)direction;

            packet.DataBuffer = buffer;
            m_ResponseStatus.m_bFilterStrokeReadReponse = false;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        /// <summary>
        /// Payload 'S', 'w', the direction byte and the two bytes ClassFunctions.BytesToShort gives
        /// for value.
        /// </summary>
        public void FilterStrokeSet(Global.FILTERSTOKE_DIRECTION direction, Int16 value)
        {
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.STAGE;
            packet.Sid = (byte)STAGE.FILTER;
            packet.DataType = (byte)'C';
            byte[] buffer = new byte[5];
            buffer[0] = (byte)'S';//Stroke
            buffer[1] = (byte)'w';
            buffer[2] = (byte)direction;
            ClassFunctions.BytesToShort(value);
            Array.Copy(ClassFunctions.BytesToShort(value), 0, buffer, 3, 2);
            
            packet.DataBuffer = buffer;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        /// <summary>
        /// Direction at m_Data[5] and the Int16 from m_Data[6], decoded by
        /// ClassFunctions.ShortToBytes.
        /// </summary>
        public void FilterStrokeReadResponse()
        {
            Global.FILTERSTOKE_DIRECTION direction = (Global.FILTERSTOKE_DIRECTION)m_Data[5];

            Int16 value = ClassFunctions.ShortToBytes(m_Data, 6);

            m_Delegate.FilterStrokeRead?.Invoke(direction, value);

            m_ResponseStatus.m_bFilterStrokeReadReponse = true;
        }
    
        /// <summary>
        /// Sends the pulse count as an Int32 via ClassFunctions.BytesToInt; no response flag is
        /// cleared.
        /// </summary>
        public void MotorInit(int pulse)
        {
            if (GetSerialStatus() == false || m_bFirmDown) return;
            
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.MOTOR;
            packet.Sid = (byte)MOTOR.INIT;
            byte[] buffer = new byte[4];
            Array.Copy(ClassFunctions.BytesToInt(pulse), 0, buffer, 0, 4);
            packet.DataBuffer = buffer;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        //Focus Up/Down
        public void MotorControlRequest(bool bUp, int pulse, bool bAutoFocus)
        {
            // Clears OK and the sensor-check flag and marks a control request in progress;
            // m_bFocusPositionApply is the inverse of bAutoFocus.
            if (GetSerialStatus() == false || m_bFirmDown) return;
            
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.MOTOR;
            packet.Sid = bUp ? (byte)MOTOR.UP : (byte)MOTOR.DOWN;
            byte[] buffer = new byte[4];
            Array.Copy(ClassFunctions.BytesToInt(pulse), 0, buffer, 0, 4);
            packet.DataBuffer = buffer;
            m_ResponseStatus.m_bMotorControlOK = false;
            m_ResponseStatus.m_bMotorControl = true;
            m_ResponseStatus.m_bMotorControlSensorCheck = false;
            this.m_ResponseStatus.m_bFocusPositionApply = !bAutoFocus;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        /// <summary>
        /// Blocks the caller: sends up to nTime times, polls OK every 1 ms for nSeconds after each
        /// send and sleeps 1 s before resending, so nTime 3 and nSeconds 2 can take about 9 s.
        /// Returns true at once when the port is closed or a download runs, and false without
        /// sending when nTime is 0.
        /// </summary>
        public bool MotorControlRequest(bool bUp, int pulse, int nTime, int nSeconds,bool bAutoFocus)
        {
            if (GetSerialStatus() == false || m_bFirmDown) return true;
            m_ResponseStatus.m_bMotorControlOK = false;
            this.m_ResponseStatus.m_bFocusPositionApply = !bAutoFocus;
            // Each resend clears OK again, so only a reply arriving after the latest send ends the
            // wait.
            for (int i = 0; i < nTime; i++)
            {
                Thread.Sleep(1);
                this.MotorControlRequest(bUp, pulse,bAutoFocus);
                DateTime start = DateTime.Now;
                TimeSpan timespan;
                do
                {
                    Thread.Sleep(1);
                    timespan = DateTime.Now.Subtract(start);
                    if (m_ResponseStatus.m_bMotorControlOK) return m_ResponseStatus.m_bMotorControlOK;
                } while (Math.Abs(timespan.TotalSeconds) < nSeconds);
                Thread.Sleep(1000);
            }
            return m_ResponseStatus.m_bMotorControlOK;
        }

        /// <summary>
        /// Any UP or DOWN reply sets OK; the reply's direction and result bytes are read but not
        /// checked.
        /// </summary>
        private void MotorControlReponse()
        {
            if (m_ResponseStatus.m_bMotorControl == true && this.m_ResponseStatus.m_bMotorControlSensorCheck == true)
            {
                m_ResponseStatus.m_bMotorControl = false;
                m_ResponseStatus.m_bMotorControlSensorCheck = true;
            }
            byte direct = m_Data[1];
            byte ret = m_Data[3];
            m_ResponseStatus.m_bMotorControlOK = true;
        }

        /// <summary>
        /// The reply goes to MotorSensorReponse.
        /// </summary>
        public void MotorSensorRequest(bool bUp)//Focus Up/Down
        {
            if (GetSerialStatus() == false || m_bFirmDown) return;
            
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.MOTOR;
            packet.Sid = bUp ? (byte)MOTOR.F_SENSOR : (byte)MOTOR.R_SENSOR;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        public void MotorSpeedRequest(byte nSpeed)
        {
            if (GetSerialStatus() == false || m_bFirmDown) return;
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.MOTOR;
            packet.Sid = (byte)MOTOR.SPEED;
            byte[] buffer = new byte[1];
            buffer[0] = nSpeed;
            packet.DataBuffer = buffer;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        private void MotorSensorReponse() //Focus Up/Down sensor
        {
            MOTOR sensor = (MOTOR)m_Data[1];
            if (sensor == MOTOR.F_SENSOR || sensor == MOTOR.R_SENSOR)
            {
                byte bStatus = m_Data[3];
            }
        }

        /// <summary>
        /// Fan 0 is all fans and 1 to 4 a single fan; any other number leaves the sub at 0.
        /// </summary>
        public void FanControlRequest(int _no, bool bPower)
        {
            if (GetSerialStatus() == false || m_bFirmDown) return;
            
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.FAN;
            switch (_no)
            {
                case 0:
                    packet.Sid = (byte)FAN.ALL;
                    break;
                case 1:
                    packet.Sid = (byte)FAN.A;
                    break;
                case 2:
                    packet.Sid = (byte)FAN.B;
                    break;
                case 3:
                    packet.Sid = (byte)FAN.C;
                    break;
                case 4:
                    packet.Sid = (byte)FAN.D;
                    break;
            }
            byte[] buffer = new byte[1];
            buffer[0] = bPower ? (byte)CONTROL.ON : (byte)CONTROL.OFF;
            packet.DataBuffer = buffer;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        private void FanControlReponse()
        {
            byte no = m_Data[1];
            byte power = m_Data[3];
        }

        /// <summary>
        /// Has no port or download gate. Payload bytes are FIRMWARE.CAMERA and FIRMWARE.READ; the
        /// reply comes back under the self-diagnosis module with sub BOOTINGCHECK.
        /// </summary>
        public void InitializeCheckRequest()
        {
            this.m_ResponseStatus.m_bInitializeCheckResponse = false;
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.SELFDIAGNOSIS;
            packet.Sid = (byte)SELFDIAGNOSIS.BOOTINGCHECK;
            byte[] buffer = new byte[2];
            buffer[0] = (byte)FIRMWARE.CAMERA;
            buffer[1] = (byte)FIRMWARE.READ;
            packet.DataBuffer = buffer;

            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        /// <summary>
        /// The status byte at m_Data[4] is passed on raw.
        /// </summary>
        private void InitializeCheckReponse()
        {
            byte status = m_Data[4];
            this.m_Delegate.StageInitialStatus?.Invoke(status);
            m_ResponseStatus.m_bInitializeCheckResponse = true;
        }

        /// <summary>
        /// Clears the stored serial and its flag before sending, so a stale value cannot be read as
        /// the answer.
        /// </summary>
        public void StageSerialCheckRequest()
        {
            m_DeviceSerial = null;
            m_ResponseStatus.m_bDeviceSerialResponse = false;
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.FIRMWARE;
            packet.Sid = (byte)SERIAL.FIRMWARE.SERIAL;
            byte[] buffer = new byte[2];
            buffer[0] = (byte)FIRMWARE.CAMERA;
            buffer[1] = (byte)FIRMWARE.READ;
            packet.DataBuffer = buffer;

            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        /// <summary>
        /// The text is encoded as ASCII, truncated to 16 bytes or padded with zero bytes: "ABC"
        /// gives three bytes then 13 zeros. Payload is 'w' plus those 16 bytes. A null string makes
        /// Encoding.GetBytes throw.
        /// </summary>
        public void StageSerialSetRequest(string no)
        {
            m_DeviceSerial = null;
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.FIRMWARE;
            packet.Sid = (byte)SERIAL.FIRMWARE.SERIAL;
            byte[] numbers = Encoding.ASCII.GetBytes(no);
            byte[] serialnumber = new byte[16];
            if (numbers.Length > serialnumber.Length)
            {
                Array.Copy(numbers, 0, serialnumber, 0, serialnumber.Length);
            }
            else
            {
                Array.Copy(numbers, 0, serialnumber, 0, numbers.Length);
            }
            byte[] buffer = new byte[17];
            buffer[0] = (byte)'w';

            Array.Copy(serialnumber, 0, buffer, 1, serialnumber.Length);

            packet.DataBuffer = buffer;

            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        /// <summary>
        /// Reads 16 bytes from m_Data[4]; ASCII decoding gives one character per byte, so the
        /// string is always 16 long and Remove keeps the first 12.
        /// </summary>
        private void StageSerialCheckReponse()
        {
            if (m_Data[2] == ACK_DATA)
            {
                byte[] received = new byte[16];
                Array.Copy(m_Data, 4, received, 0, received.Length);
                string tmp = Encoding.ASCII.GetString(received);
                string num = tmp.Remove(12, tmp.Length - 12);
                m_DeviceSerial = num;
                m_Delegate.ReadSerialNo?.Invoke(num);
                m_ResponseStatus.m_bDeviceSerialResponse = true;
            }
        }

        /// <summary>
        /// The reply goes to FirmwareVerCheckReponse, which sets the flag cleared here.
        /// </summary>
        public void FirmwareVerCheckRequest()
        {
            m_ResponseStatus.m_bFirmwareVersionResponse = false;
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.FIRMWARE;
            packet.Sid = (byte)SERIAL.FIRMWARE.VERSION;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        /// <summary>
        /// Exactly 18 bytes from m_Data[3] become the version text, so the reply needs at least 21
        /// data bytes.
        /// </summary>
        private void FirmwareVerCheckReponse()
        {
            byte[] received = new byte[18];
            Array.Copy(m_Data, 3, received, 0, received.Length);
            string tmp = Encoding.ASCII.GetString(received);
            m_Delegate.SetFirmwareVersion?.Invoke(tmp);
            m_ResponseStatus.m_bFirmwareVersionResponse = true;
        }

        /// <summary>
        /// The reply comes back under a firmware sub other than S, V and C and is handled by
        /// FirmwareRebootReponse.
        /// </summary>
        public void FirmwareRebootRequest()
        {
            if (GetSerialStatus() == false || m_bFirmDown) return;
            
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.FIRMWARE;
            packet.Sid = (byte)(byte)SERIAL.FIRMWARE.RESET;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        /// <summary>
        /// '1' in the first payload byte is taken as acknowledgement; any other byte as refusal.
        /// </summary>
        private void FirmwareRebootReponse()
        {
            if (m_Data[3] == '1')
            {
                m_DownStep = DOWNLOADSTEP.REBOOT_ACK;
            }
            else
            {
                m_DownStep = DOWNLOADSTEP.REBOOT_NAK;
            }
        }

        public void GetSystemErrorRequest()
        {
            if (GetSerialStatus() == false || m_bFirmDown) return;
            
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.SELFDIAGNOSIS;
            packet.Sid = (byte)SELFDIAGNOSIS.SYSTEMERROR;  //CHECK ERROR
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        /// <summary>
        /// The acknowledgement flag is cleared by CheckSendData before each write, so it refers to
        /// the most recently sent packet.
        /// </summary>
        private void GetSystemAckReponse()
        {
            byte sid = m_Data[2];
            if (sid == ACK_DATA)
            {
                m_ResponseStatus.m_bAckResponse = true;
            }
        }

        /// <summary>
        /// Error report with code m_Data[3]: it sets the error flag and marks move, filter, LED and
        /// position requests answered so their waiters stop. Codes '2', '3' and '4' resend the last
        /// packet straight to the port with the writer paused, but only once per sent packet: the
        /// first error sets the acknowledgement flag and a second error before the next send finds
        /// it set.
        /// </summary>
        private void GetSystemErrorReponse()
        {
            byte ret = m_Data[2];

            if (ret == ACK_DATA)
            {
                {
                    m_Delegate.SerialLog?.Invoke(string.Format("@@@@@@@@@ GetSystemErrorReponse / error code[{0}]", (char)m_Data[3]));
                    m_ResponseStatus.m_bErrorReponse = true;
                    m_ResponseStatus.m_bStageMoveReponse = true;
                    m_ResponseStatus.m_bFilterMove = true;
                    m_ResponseStatus.m_bLedControl = true;
                    m_ResponseStatus.m_bStagePositionReadReponse = true;
                    if (m_Data[3] == (byte)'2' || m_Data[3] == (byte)'3' || m_Data[3] == (byte)'4')
                    {
                        if (m_ResponseStatus.m_bAckResponse == false)
                        {
                            if (m_ResponseStatus.m_LastCommand != null)
                            {
                                m_bSendPause = true;
                                this.m_ResponseStatus.m_bAckResponse = true;
                                m_SerialPort.Write(m_ResponseStatus.m_LastCommand, 0, m_ResponseStatus.m_LastCommand.Length);
                                m_bSendPause = false;
                            }

                        }
                    }
                    else if (m_Data[3] == (byte)'Z')
                    {
                        // Code 'Z' zeroes the stored Z position and reports it before
                        // ClassFunctions.StagePositionRead runs.
                        m_StagePosition.Z = 0;
                        m_Delegate.CheckStagePosition?.Invoke(m_StagePosition);
                        PLATEPOINT point;
                        ClassFunctions.StagePositionRead(this, true, out point);
                    }
                    else if (m_Data[3] == (byte)'F')
                    {
                        // Code 'F' carries a filter detail byte at m_Data[4], logged as a
                        // character; the filter error flag is set after the callback.
                        m_Delegate.SerialLog?.Invoke(string.Format("@@@@@@@@@ GetSystemErrorReponse / Filter changer[{0}]", (char)m_Data[4]));
                        m_Delegate.OccurFilterError?.Invoke();
                        m_ResponseStatus.m_bFilterError = true;
                    }
                }
            }
        }

        /// <summary>
        /// Data '1' asks for all devices; results come back as separate LED, fan and photo replies.
        /// </summary>
        public void GetSystemCheckRequest()
        {
            if (GetSerialStatus() == false || m_bFirmDown) return;
            
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.SELFDIAGNOSIS;
            packet.Sid = (byte)SELFDIAGNOSIS.SYSTEMCHECK;
            byte[] buffer = new byte[1];
            buffer[0] = (byte)'1'; // ALL DEVICE CHECK

            packet.DataBuffer = buffer;
            m_Selfdiagnosis.SystemCheck = false;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        /// <summary>
        /// m_Data[3] names the item and m_Data[4] is its result byte. An item letter that matches
        /// none of the cases changes nothing and is not counted toward the nine.
        /// </summary>
        private void GetSystemCheckReponse()
        {
            SELFDIAGNOSIS device = (SELFDIAGNOSIS)m_Data[1];
            RESULT result = RESULT.FAIL;
            switch (device)
            {
                case SELFDIAGNOSIS.LED:
                    {
                        result = (RESULT)m_Data[4];
                        if (m_Data[3] == (byte)'W')      // White LED Result
                        {
                            m_Selfdiagnosis.WhiteLED = (result == RESULT.OK ? true : false);
                            break;
                        }
                        if (m_Data[3] == (byte)'G')      // Green LED Result
                        {
                            m_Selfdiagnosis.GreenLED = (result == RESULT.OK ? true : false);
                            break;
                        }
                        if (m_Data[3] == (byte)'B')      // Blue LED Result
                        {
                            m_Selfdiagnosis.BlueLED = (result == RESULT.OK ? true : false);
                            break;
                        }
                    } break;
                case SELFDIAGNOSIS.FAN:
                    {
                        result = (RESULT)m_Data[4];
                        if (m_Data[3] == (byte)'1')      // Fan1 Result
                        {
                            m_Selfdiagnosis.Fan1 = (result == RESULT.OK ? true : false);
                            break;
                        }
                        if (m_Data[3] == (byte)'2')      // Fan2 Result
                        {
                            m_Selfdiagnosis.Fan2 = (result == RESULT.OK ? true : false);
                            break;
                        }
                        if (m_Data[3] == (byte)'3')      // Fan3 Result
                        {
                            m_Selfdiagnosis.Fan3 = (result == RESULT.OK ? true : false);
                            break;
                        }
                        if (m_Data[3] == (byte)'4')      // Fan4 Result
                        {
                            m_Selfdiagnosis.Fan4 = (result == RESULT.OK ? true : false);
                            break;
                        }
                    } break;
                case SELFDIAGNOSIS.PHOTO:
                    {
                        result = (RESULT)m_Data[4];
                        if (m_Data[3] == (byte)'F')      // Front Photo sensor Result
                        {
                            m_Selfdiagnosis.FrontSensor = (result == RESULT.OK ? true : false);
                            break;
                        }
                        if (m_Data[3] == (byte)'R')      // REar Photo sensor Result
                        {
                            m_Selfdiagnosis.RearSensor = (result == RESULT.OK ? true : false);
                            break;
                        }
                    } break;
            }
        }

        public void TempHumStatusRequest()
        {
            if (GetSerialStatus() == false || m_bFirmDown) return;
            
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.SELFDIAGNOSIS;
            packet.Sid = (byte)SELFDIAGNOSIS.TEM_HUM;
            m_ResponseStatus.m_bTempHumStatusResponse = false;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        /// <summary>
        /// Temperature at m_Data[3] and humidity at m_Data[5], each Int16 high byte first: 0x01,
        /// 0x2C gives 300. Replies are ignored while the port is closed or a download runs.
        /// </summary>
        private void TempHumStatusResponse()
        {
            if (GetSerialStatus() == false || m_bFirmDown) return;
            m_ResponseStatus.m_nTemp = (Int16)((0xFF00 & (m_Data[3] << 8)) | (0x00FF & m_Data[4]));
            m_ResponseStatus.m_nHum = (Int16)((0xFF00 & (m_Data[5] << 8)) | (0x00FF & m_Data[6]));
            m_Delegate.DeviceReadTemp?.Invoke(m_ResponseStatus.m_nTemp, m_ResponseStatus.m_nHum);
            m_ResponseStatus.m_bTempHumStatusResponse = true;
        }

        /// <summary>
        /// Payload is the FIRMWARE.RESET byte and 0x32; the reply comes back with firmware sub 'C'
        /// or the camera-driver module.
        /// </summary>
        public void CameraResetRequest()
        {
            if (GetSerialStatus() == false || m_bFirmDown) return;
            
            Packet packet = new Packet();
            packet.Mid = (byte)DEVICEID.FIRMWARE;
            packet.Sid = (byte)FIRMWARE.CAMERA;
            byte[] buffer = new byte[2];
            buffer[0] = (byte)FIRMWARE.RESET;
            buffer[1] = (byte)0x32;
            packet.DataBuffer = buffer;
            m_ResponseStatus.m_bCameraReset = false;
            SendQueue(packet.MakePacket(), 0, packet.TotalLength);
            packet.Dispose();
            packet = null;
        }

        private void CameraResetReponse()
        {
            m_ResponseStatus.m_bCameraReset = true;
        }

        /// <summary>
        /// Handshake state between callers and the parser thread: request methods clear a flag, the
        /// reply handler sets it, and waiters poll it. The fields are plain public members with no
        /// locking.
        /// </summary>
        public class ResponseStatus
        {
            /// <summary>
            /// m_bMotorControl marks a focus request in progress and m_bMotorControlOK its reply;
            /// the timed MotorControlRequest polls OK.
            /// </summary>
            public bool m_bMotorControl = false;
            public bool m_bMotorControlSensorCheck = false;
            public bool m_bMotorControlOK = false;

            public bool m_bLedControl = false;
            /// <summary>
            /// Set to NONE while an LED request waits for its reply.
            /// </summary>
            public Global.CHANNEL m_LedStatus = Global.CHANNEL.GFP;

            public bool m_bFocusPositionApply = false;

            public bool m_bUVControl = false;
            public bool m_bHeatingReadyResponse = false;
            public bool m_bHeatingReady = false;
            public bool m_bHeatingReadSetting = false;
            public bool m_bHeatingReadTemp = false;
            public bool m_bHeatingReadVersion = false;

            public bool m_bResponseInitialPointX = false;
            public bool m_bResponseInitialPointY = false;
            public bool m_bResponseInitialPointZ = false;

            public bool m_bStageMoveStopReponse = false;
            public bool m_bStageHoldingStatusReponse = false;
            public bool m_bStageHoldingStatus = false;

            /// <summary>
            /// Also forced true by a system error report so a waiter for the position does not
            /// hang.
            /// </summary>
            public bool m_bStagePositionReadReponse = false;
            public bool m_bStagePointMoveReponse = false;
            public bool m_bStageMoveReponse = false;
            public bool m_bStageInitReponse = false;

            public bool m_bFilterMove = false;
            public bool m_bFilterRead = false;
            public bool m_bFilterError = false;
            /// <summary>
            /// NONE while a filter change waits, and after a filter error.
            /// </summary>
            public Global.CHANNEL m_FilterStatus = Global.CHANNEL.GFP;

            public bool m_bInitializeCheckResponse = false;

            public bool m_bDeviceSerialResponse = false;

            public bool m_bFirmwareVersionResponse = false;

            /// <summary>
            /// Cleared before each packet write, set by an acknowledgement or by the single resend
            /// in GetSystemErrorReponse.
            /// </summary>
            public bool m_bAckResponse = false;
            /// <summary>
            /// Copy of the most recently written packet, kept for that resend.
            /// </summary>
            public byte[] m_LastCommand = null;
            /// <summary>
            /// Cleared by SendQueue for each queued packet and set by error replies, so it reflects
            /// errors since the last queued command.
            /// </summary>
            public bool m_bErrorReponse = false;

            public bool m_bTempHumStatusResponse = false;
            public Int16 m_nTemp = 0;
            public Int16 m_nHum = 0;

            public bool m_bCameraReset = false;

            public bool m_bFilterLongDistanceReponse = false;
            public bool m_bFilterShortDistanceReponse = false;
            public bool m_bFilterMotionReadReponse = false;
            public bool m_bStageMotionReadReponse = false;
            public bool m_bFilterStrokeReadReponse = false;

            /// <summary>
            /// Last filter distances read back, as unsigned 16-bit values.
            /// </summary>
            public UInt16 m_FilterLongDistance = 0;
            public UInt16 m_FilterShortDistance = 0;

            public bool m_bNewHardware = false;
        }

        /// <summary>
        /// Builds one outgoing frame. Set Mid and Sid, optionally DataType, then either Data for
        /// one byte or DataBuffer for several, and call MakePacket; TotalLength gives the size to
        /// pass to SendQueue.
        /// </summary>
        public class Packet
        {
            private byte stx;
            /// <summary>
            /// Recomputed by MakePacket as 3 plus the payload length.
            /// </summary>
            private Int16 len;
            private byte mid;
            private byte sid;
            private byte dataType;
            private byte[] data;
            private byte chk;
            private byte etx;

            public Packet()
            {
                stx = SERIAL.STX;
                etx = SERIAL.ETX;
                mid = (byte)0;
                sid = (byte)0;
                dataType = (byte)CMD_DATA;
            }

            /// <summary>
            /// Only drops the payload reference; afterwards TotalLength is 8 and MakePacket would
            /// build a frame without payload. Requests call it after SendQueue has copied the
            /// frame.
            /// </summary>
            public void Dispose()
            {
                data = null;
            }

            /// <summary>
            /// Lays out STX, length, mid, sid, type, payload, checksum and ETX. For Mid 'L', Sid
            /// 'W', the default type 'C' and Data 5: length 4, total 9 bytes, checksum 76 + 87 + 67
            /// + 5 = 235.
            /// </summary>
            public byte[] MakePacket()
            {
                byte[] packet = new byte[TotalLength];
                int index = 0;
                packet[index++] = stx;
                len = 3;
                if (data != null)
                {
                    len += (Int16)data.Length;
                }
                // The length field is the two bytes that ClassFunctions.BytesToShort gives for
                // len.
                Array.Copy(ClassFunctions.BytesToShort(len), 0, packet, index, 2);
                index += 2;
                packet[index++] = mid;
                packet[index++] = sid;
                packet[index++] = dataType;
                if (data != null)
                {
                    Array.Copy(data, 0, packet, index, data.Length);
                    index += data.Length;
                }
                packet[index++] = CheckSum();
                packet[index++] = etx;
                
                return packet;
            }

            public byte STX
            {
                get { return this.stx; }
                set { stx = value; }
            }

            public byte ETX
            {
                get { return this.etx; }
                set { etx = value; }
            }

            /// <summary>
            /// MakePacket recomputes len, so a value set here does not reach the frame.
            /// </summary>
            public Int16 DataLength
            {
                get { return this.len; }
                set { len = value; }
            }

            /// <summary>
            /// Eight framing bytes (STX, two length bytes, mid, sid, type, checksum, ETX) plus the
            /// payload, so a 6-byte payload gives 14. This must match the array MakePacket builds.
            /// </summary>
            public int TotalLength
            {
                get
                {
                    int totallen = 8;
                    if (data != null)
                    {
                        totallen += data.Length;
                    }
                    return totallen;
                }
            }

            public byte Mid
            {
                get { return mid; }
                set { mid = value; }
            }

            public byte Sid
            {
                get { return sid; }
                set { sid = value; }
            }

            public byte DataType
            {
                get { return dataType; }
                set { dataType = value; }
            }

            /// <summary>
            /// Copies the array, so the caller may reuse its buffer; there is no getter.
            /// </summary>
            public byte[] DataBuffer
            {
                set
                {
                    data = null;
                    data = new byte[value.Length];
                    Array.Copy(value, data, value.Length);
                }
            }

            /// <summary>
            /// The getter reads the first payload byte and throws when no payload is set; the
            /// setter replaces any payload with one byte.
            /// </summary>
            public byte Data
            {
                get { return data[0]; }
                set
                {
                    data = null;
                    data = new byte[1];
                    data[0] = value;
                }
            }

            /// <summary>
            /// Same rule the parser checks on replies: sum of mid, sid, type and payload bytes, low
            /// eight bits kept. The result is also stored in chk.
            /// </summary>
            public byte CheckSum()
            {
                int totsum = 0;
                totsum += mid;
                totsum += sid;
                totsum += dataType;
                if (data != null)
                {
                    if (data.Length > 0)
                    {
                        int length = 0;
                        while (length < data.Length)
                        {
                            totsum += data[length++];
                        }
                    }
                }
                chk = (byte)(totsum & 0xFF);

                return chk;
            }
        }
    }
}

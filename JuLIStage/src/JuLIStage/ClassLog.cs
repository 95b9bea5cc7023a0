/*
 * Buffers log lines from any thread in a fixed ring of 256 slots and writes them to daily text
 * files from a thread-pool loop. Each Print method builds a Log entry holding the target file path
 * and a time-stamped line, and adds it through WriteLog. LogThread polls AbleUseQueue every 10 ms
 * and calls CheckLog, which takes one entry through ReadLog and appends it to its file. A second
 * loop, CheckLogThread, queues LogThread again whenever its flag has dropped while logging is
 * still on. m_lock guards both indices and both flags, and StartLogThread must run before any
 * Print call because it creates the buffer.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace JuLIStage
{
    public class ClassLog
    {
        // Log Queue Class
        const int MAX_QUEUE = 256;
        /// <summary>
        /// Ring buffer in which one slot always stays empty, so that equal indices mean an empty
        /// buffer; at most 255 entries are held at once.
        /// </summary>
        Log[] m_queue;
        /// <summary>
        /// The next slot that WriteLog fills.
        /// </summary>
        int m_Front;
        /// <summary>
        /// The next slot that ReadLog takes; the buffer is empty when this equals m_Front.
        /// </summary>
        int m_Rear;
        // Guards the queue indices and the thread flags.
        readonly object m_lock = new object();

        // Log Thread Flag
        bool LOG_THREAD = false;
        /// <summary>
        /// While this is set, CheckLogThread keeps restarting the writer loop; LOG_THREAD says
        /// whether that loop should keep running.
        /// </summary>
        bool LOG_CHECK_THREAD = false;

        public void StartLogThread()
        {
            // A fresh buffer replaces any earlier one, so entries still waiting in the old buffer
            // are never written.
            m_queue = new Log[MAX_QUEUE];
            m_Rear = m_Front = 0;

            // Both flags are cleared and then set again, and only after that are the two loops
            // queued.
            StopLogThread();

            LOG_THREAD = true;
            LOG_CHECK_THREAD = true;

            ThreadPool.QueueUserWorkItem(LogThread);
            ThreadPool.QueueUserWorkItem(CheckLogThread);
        }

        // The main program's start: the log folders go under syspath. The database path and the
        // flag are not used; the log stays in daily text files.
        private string m_SysPath = null;
        public void StartLogThread(string syspath, string dbpath, bool bFlag)
        {
            m_SysPath = syspath;
            StartLogThread();
        }

        public void StopLogThread()
        {
            lock (m_lock)
            {
                LOG_CHECK_THREAD = false;
                LOG_THREAD = false;
            }
        }

        public void CheckLog()
        {
            Log log = ReadLog();

            // ReadLog has already advanced the read index, so an entry with no path or no text is
            // dropped rather than retried.
            if (log == null || log.m_path == null || log.m_path == "" || log.m_log == null || log.m_log == "")
                return;

            try
            {
                // The file is opened in append mode for every entry, so it is created on first use
                // and no handle is held between entries.
                using (StreamWriter file = new StreamWriter(log.m_path, true))
                {
                    file.WriteLine(log.m_log);
                    file.Close();
                }
            }
            catch (Exception ex)
            {
                // not completed.
                // Error Log
                System.Diagnostics.Trace.WriteLine(ex.Message);
                lock (m_lock)
                {
                    // If the write fails for a passing I/O reason, the read index steps back so the
                    // same entry is tried on the next pass. It wraps from 0 to the last slot (255).
                    if (ex is IOException && !(ex is DirectoryNotFoundException) && !(ex is PathTooLongException) && !(ex is DriveNotFoundException))
                    {
                        int rear = m_Rear - 1;
                        if (rear < 0) rear = (m_queue.Length - 1);
                        // The step back is skipped when the write index already sits on that slot,
                        // because equal indices would make the buffer read as empty. For example,
                        // with a full buffer the loop reads slot 5 and the read index becomes 6;
                        // the writer then fills slot 4 and the write index becomes 5. Stepping
                        // back to 5 would equal the write index, so the failed entry is dropped
                        // instead.
                        if (rear != m_Front) m_Rear = rear;
                    }
                }
            }
        }


        // Thread
        private void LogThread(object param)
        {
            // At most one entry is written per pass, and each pass starts with a 10 ms sleep.
            while (LOG_THREAD)
            {
                Thread.Sleep(10);
                
                if (AbleUseQueue())
                {
                    CheckLog();
                }
            }
            // Lets CheckLogThread see that this loop has ended.
            LOG_THREAD = false;
        }

        private void CheckLogThread(object param)
        {
            while (LOG_CHECK_THREAD)
            {
                Thread.Sleep(10);

                lock (m_lock)
                {
                    // The flag is set before the loop is queued and while the lock is held, so the
                    // next pass of this checker does not queue a second loop.
                    if (LOG_CHECK_THREAD && LOG_THREAD == false)
                    {
                        LOG_THREAD = true;
                        ThreadPool.QueueUserWorkItem(LogThread);
                    }
                }
            }
            LOG_CHECK_THREAD = false;
        }

        // Queue Method
        private Log ReadLog()
        {
            lock (m_lock)
            {
                // Callers check AbleUseQueue first. The index advances past the slot it returns
                // and wraps to 0 after the last slot.
                Log log = m_queue[m_Rear];
                m_Rear++;
                if (m_Rear >= m_queue.Length) m_Rear = 0;
                return log;
            }
        }

        private void WriteLog(Log _log)
        {
            lock (m_lock)
            {
                // A new entry is dropped while the buffer is full.
                if ((m_Front + 1) % m_queue.Length == m_Rear) return;
                m_queue[m_Front] = _log;
                m_Front++;
                // The write index wraps the same way.
                if (m_Front == m_queue.Length) m_Front = 0;
            }
        }

        private int CheckDataLength()
        {
            // Counts queued entries across the wrap. With read index 250 and write index 3, the
            // count is 256 - 250 + 3 = 9, that is slots 250 to 255 and 0 to 2.
            if (m_Rear > m_Front)
            {
                return m_queue.Length - m_Rear + m_Front;
            }
            else
            {
                return m_Front - m_Rear;
            }
        }

        private bool AbleUseQueue()
        {
            lock (m_lock)
            {
                if (m_Rear == m_Front)
                    return false;
                else
                    return true;
            }
        }

        // Print Log
        public void PrintCameraLog(Form form, string syspath, String log)
        {
            Log p_log = new Log();
            // A null syspath falls back to the process working directory, and the form argument is
            // not read. The folder is created on the calling thread before the entry is queued.
            // The file name is the four-digit year with two-digit month and day, followed by
            // _Camera.log.
            p_log.m_path = (syspath == null ? Environment.CurrentDirectory : syspath) + "\\CAMERALOG";
            ClassFunctions.CreateDirectory(p_log.m_path, false);
            p_log.m_path += "\\" + string.Format("{0}{1:00}{2:00}_Camera.log", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            p_log.m_log = DateTime.Now.ToString() + ": " + log;

            WriteLog(p_log);
        }

        public void PrintDeviceChangeLog(Form form, string syspath, String log)
        {
            Log p_log = new Log();
            // Uses the same folder as the camera log, with one _Device.log file per day.
            p_log.m_path = (syspath == null ? Environment.CurrentDirectory : syspath) + "\\CAMERALOG";
            ClassFunctions.CreateDirectory(p_log.m_path, false);
            p_log.m_path += "\\" + string.Format("{0}{1:00}{2:00}_Device.log", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            p_log.m_log = DateTime.Now.ToString() + ": " + log;

            WriteLog(p_log);
        }

        public void PrintCameraTestLog(Form form, string syspath, String log)
        {
            Log p_log = new Log();
            // Uses its own CAMERATESTLOG folder.
            p_log.m_path = (syspath == null ? Environment.CurrentDirectory : syspath) + "\\CAMERATESTLOG";
            ClassFunctions.CreateDirectory(p_log.m_path, false);
            p_log.m_path += "\\" + string.Format("{0}{1:00}{2:00}_CameraTest.log", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            p_log.m_log = DateTime.Now.ToString() + ": " + log;

            WriteLog(p_log);
        }

        public void PrintLog(Form form, string syspath, String log)
        {
            Log p_log = new Log();
            // System log in the LOG folder.
            p_log.m_path = (syspath == null ? Environment.CurrentDirectory : syspath) + "\\LOG";
            ClassFunctions.CreateDirectory(p_log.m_path, false);
            p_log.m_path += "\\" + string.Format("{0}{1:00}{2:00}_System.log", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            p_log.m_log = DateTime.Now.ToString() + ": " + log;

            WriteLog(p_log);
        }

        public void PrintFunctionTraceLog(System.Windows.Forms.Form form, String rootPath, String log)
        {
            Log p_log = new Log();

            // Uses the same LOG folder as PrintLog, with a separate daily file.
            p_log.m_path = (rootPath == null ? Environment.CurrentDirectory : rootPath) + "\\LOG";
            ClassFunctions.CreateDirectory(p_log.m_path, false);
            p_log.m_path += "\\" + string.Format("{0}{1:00}{2:00}_FunctionTrace.log", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            p_log.m_log = DateTime.Now.ToString() + ": " + log;

            WriteLog(p_log);
        }

        // Where the stage was for each image of a time-lapse or scan, in the day's coordinate log.
        public void PrintCoordinateLog(Form form, PROJECTINFO projectinfo, TIMELAPSESTATUSINFO statusinfo, PLATEPOINT position, Global.CHANNEL filter, string well, string point, Global.CHANNEL channel)
        {
            Log p_log = new Log();
            // The root comes from the path given to the three-argument StartLogThread, not from a
            // parameter.
            p_log.m_path = (m_SysPath == null ? Environment.CurrentDirectory : m_SysPath) + "\\LOG";
            ClassFunctions.CreateDirectory(p_log.m_path, false);
            p_log.m_path += "\\" + string.Format("{0}{1:00}{2:00}_Coordinate.log", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            // Missing objects are logged as an empty project name, cycle -1 and coordinates 0, so
            // a partial record is still written.
            p_log.m_log = DateTime.Now.ToString() + ": " + string.Format("{0} cycle {1} well {2} point {3} {4} filter {5} X {6} Y {7} Z {8}",
                projectinfo == null ? "" : projectinfo.m_ProjectName, statusinfo == null ? -1 : statusinfo.m_Index, well, point, ClassFunctions.GetChannelXmlString(channel), ClassFunctions.GetChannelXmlString(filter),
                position == null ? 0 : position.X, position == null ? 0 : position.Y, position == null ? 0 : position.Z);

            WriteLog(p_log);
        }

        #region Log class
        /// <summary>
        /// One queued line, holding the full file path and the text with its time stamp already
        /// added.
        /// </summary>
        private class Log
        {
            public string m_path;
            public string m_log = "";
        }
        #endregion
    }
}

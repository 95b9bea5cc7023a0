// Stand-in for Microsoft.DirectX.AudioVideoPlayback.Video (Managed DirectX), with only the members
// the program uses. A player is not rebuilt: it opens the file it is given, reads the frame time and
// frame count from an AVI file's main header, and keeps position and state. While playing, the
// position runs with the clock; the first read at or past the end stops it and raises Ending.
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.DirectX.AudioVideoPlayback
{
    public class Video : IDisposable
    {
        double m_position;
        readonly Stopwatch m_clock = new Stopwatch();

        public event EventHandler Starting;
        public event EventHandler Pausing;
        public event EventHandler Stopping;
        public event EventHandler Ending;

        /// <summary>Seconds per frame.</summary>
        public double AverageTimePerFrame { get; private set; }

        /// <summary>Length in seconds.</summary>
        public double Duration { get; private set; }

        public bool Playing { get; private set; }

        public Control Owner { get; set; }

        public Video(string fileName)
        {
            using (BinaryReader r = new BinaryReader(File.OpenRead(fileName)))
            {
                byte[] head = r.ReadBytes(256);
                string text = Encoding.ASCII.GetString(head);
                int avih = text.IndexOf("avih", StringComparison.Ordinal);
                if (text.StartsWith("RIFF", StringComparison.Ordinal) && avih > 0 && avih + 28 <= head.Length)
                {
                    AverageTimePerFrame = BitConverter.ToUInt32(head, avih + 8) / 1000000.0;
                    Duration = AverageTimePerFrame * BitConverter.ToUInt32(head, avih + 24);
                }
            }
        }

        public double CurrentPosition
        {
            get
            {
                if (Playing && m_position + m_clock.Elapsed.TotalSeconds >= Duration)
                {
                    Playing = false;
                    m_clock.Reset();
                    m_position = Duration;
                    Ending?.Invoke(this, EventArgs.Empty);
                }
                return Math.Min(Duration, m_position + m_clock.Elapsed.TotalSeconds);
            }
            set
            {
                m_position = Math.Max(0, Math.Min(Duration, value));
                if (Playing) m_clock.Restart();
                else m_clock.Reset();
            }
        }

        public void Play()
        {
            Playing = true;
            m_clock.Restart();
            Starting?.Invoke(this, EventArgs.Empty);
        }

        public void Pause()
        {
            m_position = CurrentPosition;
            Playing = false;
            m_clock.Reset();
            Pausing?.Invoke(this, EventArgs.Empty);
        }

        public void Stop()
        {
            Playing = false;
            m_clock.Reset();
            m_position = 0;
            Stopping?.Invoke(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            Playing = false;
            Owner = null;
        }
    }
}

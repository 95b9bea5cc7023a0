/*
 * Tests the time-lapse encode step by calling the form's private encode method directly, through
 * reflection, with three 24-bit frames it builds itself. It then reads the AVI bytes back and
 * checks the RIFF header. Invoke runs the method on the test thread, so the file and the done flag
 * can be checked as soon as it returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using JuLIStage;
using Xunit;

namespace Tests.OpenCv
{
    public class MovieTests
    {
        /// <summary>The time-lapse recorder's encode thread (FormMain.TimelapseRecordEncodeThread) writes the frames
        /// recorded so far into its numbered AVI segment at the project's encoding rate, then marks the segment done.</summary>
        [Fact]
        public void TheEncodeThreadWritesTheRecordedFramesIntoAnAviSegment()
        {
            string dir = TestFolder.Make();
            var form = new FormMain(dir, dir, dir);
            var size = new Size(64, 48);
            form.m_TimelapseInfo.m_nEncodingFPS = 5;
            form.m_TimelapseImageInfo.Add(new TIMELAPSEIMAGEINFO { bRecord = true });
            var frames = new List<FRAMEINFO>();
            for (int i = 0; i < 3; i++)
            {
                // Three bytes per pixel: 64 × 48 × 3 = 9216 bytes per frame.
                byte[] frame = new byte[size.Width * 3 * size.Height];
                // Multiplying by the frame number, with the byte cast wrapping, gives each of the
                // three frames different content.
                for (int b = 0; b < frame.Length; b++) frame[b] = (byte)(b * (i + 1));
                frames.Add(new FRAMEINFO(frame, i, size, 1, Information.CHANNEL.BRIGHT, DateTime.Now, false, false));
            }
            var param = new TIMELAPSERECORDENCODETHREADPARAM
            {
                m_VideoSet = frames, m_AviPath = Path.Combine(dir, "00000"), m_VideoSize = size, m_nIndex = 0,
                m_EncodingThreadNo = 0, m_EncodeFrameLength = 200, m_EncodeThreadFlag = new List<bool> { false }, m_Codec = MOVIE.Codec.Xvid
            };

            typeof(FormMain).GetMethod("TimelapseRecordEncodeThread", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { param });

            Assert.True(param.m_EncodeThreadFlag[0]);
            // The segment file is expected to be named from m_AviPath plus a numbered suffix:
            // 00000 becomes 00000_00000.AVI.
            byte[] avi = File.ReadAllBytes(Path.Combine(dir, "00000_00000.AVI"));
            // RIFF at 0 and the form type at 8 are followed by the LIST and avih chunk headers, so
            // avih data starts at 32 and the checks below read 32, 48 (+16), 64 (+32) and 68.
            Assert.Equal("RIFF", Encoding.ASCII.GetString(avi, 0, 4));
            Assert.Equal("AVI ", Encoding.ASCII.GetString(avi, 8, 4));
            // The main AVI header: microseconds per frame, total frames, width and height.
            Assert.Equal(1000000 / 5, BitConverter.ToInt32(avi, 32));
            // Three frames were passed in, so the total frame count is 3; at 5 frames per second a
            // frame lasts 200000 microseconds.
            Assert.Equal(3, BitConverter.ToInt32(avi, 48));
            Assert.Equal(size.Width, BitConverter.ToInt32(avi, 64));
            Assert.Equal(size.Height, BitConverter.ToInt32(avi, 68));
        }
    }
}

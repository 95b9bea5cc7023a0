using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using JuLIStage;
using Microsoft.DirectX.AudioVideoPlayback;
using Xunit;
using Global = Information;

namespace Tests.Camera
{
    public class VideoTests
    {
        // The data tab's movie playback of a time-lapse project: the recorded AVI opened as ReadImageThread opens it, then LoadVideo
        // (attach, Play, duration timer) runs it to its end, where Video_Ending parks it at the last position.
        [Fact]
        public void TheDataTabPlaysARecordedMovieToItsEnd()
        {
            string dir = TestFolder.Make();
            string avi = Path.Combine(dir, "00000.AVI");
            WriteAviHeader(avi, 100000, 5);
            FormData data = new FormData(new FormMain(dir, dir, dir), new Global.DELEGATE());
            Video video = new Video(avi);
            typeof(FormData).GetField("m_ProjecteInfo", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(data, new PROJECTINFO { m_nEncodingFPS = 10 });
            typeof(FormData).GetField("m_Video", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(data, video);
            typeof(FormData).GetMethod("LoadVideo", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(data, null);

            Assert.True(video.Playing);
            Assert.Equal(0.5, video.Duration, 6);
            DateTime end = DateTime.Now.AddSeconds(5);
            while (video.Playing && DateTime.Now < end) Application.DoEvents();
            Assert.False(video.Playing);
            Assert.Equal(video.Duration, video.CurrentPosition);
            Assert.False((bool)typeof(FormData).GetField("m_bVideo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(data));
        }

        // The start of an AVI file: RIFF "AVI ", LIST "hdrl" and the main header (microseconds per frame, frames).
        static void WriteAviHeader(string path, int microSecPerFrame, int frames)
        {
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(4 + 12 + 64); w.Write(Encoding.ASCII.GetBytes("AVI "));
                w.Write(Encoding.ASCII.GetBytes("LIST")); w.Write(4 + 64); w.Write(Encoding.ASCII.GetBytes("hdrl"));
                w.Write(Encoding.ASCII.GetBytes("avih")); w.Write(56);
                w.Write(microSecPerFrame); w.Write(0); w.Write(0); w.Write(0); w.Write(frames);
                w.Write(new byte[36]);
            }
        }
    }
}

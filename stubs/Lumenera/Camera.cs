// Stand-in for the camera behind the LuCam camera SDK (the device itself is not rebuilt): one camera
// of 1936 x 1456 that keeps the properties it is given and computes its frames. A frame is a fixed
// pattern of bright discs on a dark ground, shifted by Scene.X / Scene.Y, with a contrast that falls
// as Scene.Z leaves Scene.FocusZ, and a brightness that follows exposure (ms) times gain.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Lumenera.USB
{
    /// <summary>What the stand-in camera looks at; set by whoever drives it (the stage position).</summary>
    public static class Scene
    {
        public static int X;
        public static int Y;
        public static int Z;
        public static int FocusZ = 6000;
    }

    internal sealed class Camera
    {
        public const int Width = 1936;
        public const int Height = 1456;
        const int Tile = 2048;

        public struct Range
        {
            public float Min, Max, Default;
            public Range(float min, float max, float def) { Min = min; Max = max; Default = def; }
        }

        static readonly IntPtr s_handle = new IntPtr(1);
        static Camera s_camera;
        static readonly byte[] s_tile = MakeTile();

        readonly Dictionary<dll.LucamProperty, float> m_props = new Dictionary<dll.LucamProperty, float>();
        readonly Dictionary<int, KeyValuePair<dll.LucamRgbPreviewCallback, IntPtr>> m_callbacks = new Dictionary<int, KeyValuePair<dll.LucamRgbPreviewCallback, IntPtr>>();
        int m_nextId;
        Thread m_stream;
        volatile bool m_streaming;
        public float FrameRate = 15f;

        public static IntPtr Open()
        {
            if (s_camera == null) s_camera = new Camera();
            return s_handle;
        }

        /// <summary>Closes the open camera: its stream stops, and the next Open starts it afresh.</summary>
        public static bool Close(IntPtr handle)
        {
            Camera camera = Get(handle);
            if (camera == null) return false;
            camera.StopStream();
            s_camera = null;
            return true;
        }

        public static Camera Get(IntPtr handle)
        {
            return handle == s_handle ? s_camera : null;
        }

        public static Range RangeOf(dll.LucamProperty p)
        {
            switch (p)
            {
                case dll.LucamProperty.PROP_EXPOSURE: return new Range(0.05f, 4000f, 10f);
                case dll.LucamProperty.PROP_GAIN: return new Range(0.845459f, 58.066162f, 1f);
                case dll.LucamProperty.PROP_GAMMA: return new Range(0.5f, 2.5f, 1f);
                case dll.LucamProperty.PROP_CONTRAST: return new Range(0f, 5f, 1f);
                case dll.LucamProperty.PROP_SATURATION: return new Range(0f, 4f, 1f);
                case dll.LucamProperty.PROP_BLACK_REF_OFFSET: return new Range(0f, 255f, 0f);
                case dll.LucamProperty.PROP_COLOR_MODE: return new Range(0f, 10f, 0f);
                default: return new Range(0f, 1f, 0f);
            }
        }

        public float GetProperty(dll.LucamProperty p)
        {
            lock (m_props)
            {
                float v;
                return m_props.TryGetValue(p, out v) ? v : RangeOf(p).Default;
            }
        }

        public void SetProperty(dll.LucamProperty p, float value)
        {
            Range r = RangeOf(p);
            lock (m_props) m_props[p] = Math.Max(r.Min, Math.Min(r.Max, value));
        }

        public int AddCallback(dll.LucamRgbPreviewCallback callback, IntPtr context)
        {
            lock (m_callbacks)
            {
                m_callbacks[m_nextId] = new KeyValuePair<dll.LucamRgbPreviewCallback, IntPtr>(callback, context);
                return m_nextId++;
            }
        }

        public bool RemoveCallback(int id)
        {
            lock (m_callbacks) return m_callbacks.Remove(id);
        }

        public void StartStream()
        {
            if (m_streaming) return;
            m_streaming = true;
            m_stream = new Thread(Stream) { IsBackground = true, Name = "camera stand-in stream" };
            m_stream.Start();
        }

        public void StopStream()
        {
            m_streaming = false;
            if (m_stream != null && m_stream != Thread.CurrentThread) m_stream.Join(2000);
            m_stream = null;
        }

        unsafe void Stream()
        {
            byte[] frame = new byte[Width * Height * 3];
            while (m_streaming)
            {
                Render(frame, 0, 3, GetProperty(dll.LucamProperty.PROP_EXPOSURE), GetProperty(dll.LucamProperty.PROP_GAIN), 8);
                KeyValuePair<dll.LucamRgbPreviewCallback, IntPtr>[] callbacks;
                lock (m_callbacks) callbacks = new List<KeyValuePair<dll.LucamRgbPreviewCallback, IntPtr>>(m_callbacks.Values).ToArray();
                fixed (byte* p = frame)
                {
                    foreach (var cb in callbacks)
                    {
                        if (m_streaming) cb.Key(cb.Value, (IntPtr)p, frame.Length, 0);
                    }
                }
                Thread.Sleep((int)(1000f / FrameRate));
            }
        }

        /// <summary>Writes one frame at dst[offset]: channels bytes per pixel (1 or 3) of 8 bits, or
        /// one 16-bit little-endian value per pixel when bits is 16.</summary>
        public void Render(byte[] dst, int offset, int channels, float exposure, float gain, int bits)
        {
            double dz = (Scene.Z - Scene.FocusZ) / 400.0;
            double contrast = 1.0 / (1.0 + dz * dz);
            double k = exposure * gain / 50.0;
            ushort[] lut = new ushort[256];
            for (int t = 0; t < 256; t++)
            {
                lut[t] = (ushort)Math.Max(0, Math.Min(65535, (40 + contrast * (t - 40)) * k * 257));
            }
            int sx = Scene.X, sy = Scene.Y;
            int o = offset;
            for (int y = 0; y < Height; y++)
            {
                int row = ((y + sy) & (Tile - 1)) * Tile;
                for (int x = 0; x < Width; x++)
                {
                    ushort v = lut[s_tile[row + ((x + sx) & (Tile - 1))]];
                    if (bits == 16)
                    {
                        dst[o++] = (byte)v;
                        dst[o++] = (byte)(v >> 8);
                    }
                    else
                    {
                        for (int c = 0; c < channels; c++) dst[o++] = (byte)(v >> 8);
                    }
                }
            }
        }

        /// <summary>Scales the exposure by target / mean over the area (mean measured on a frame at
        /// the current settings), within the exposure range.</summary>
        public void AutoExposure(int target, int x, int y, int width, int height)
        {
            float exposure = GetProperty(dll.LucamProperty.PROP_EXPOSURE);
            byte[] frame = new byte[Width * Height];
            Render(frame, 0, 1, exposure, GetProperty(dll.LucamProperty.PROP_GAIN), 8);
            float mean, median, max, min;
            Intensity(frame, Width, 1, x, y, width, height, out mean, out median, out max, out min);
            SetProperty(dll.LucamProperty.PROP_EXPOSURE, mean > 0 ? exposure * target / mean : RangeOf(dll.LucamProperty.PROP_EXPOSURE).Max);
        }

        /// <summary>Statistics of the area of an image of bpp bytes per pixel (3: RGB24, read as the
        /// mean of the channels; 2: 16-bit, read by its high byte).</summary>
        public static void Intensity(byte[] data, int width, int bpp, int startX, int startY, int w, int h, out float average, out float median, out float max, out float min)
        {
            int height = width > 0 ? data.Length / (width * bpp) : 0;
            int x1 = Math.Min(width, startX + w), y1 = Math.Min(height, startY + h);
            long[] histo = new long[256];
            long n = 0, sum = 0;
            for (int y = Math.Max(0, startY); y < y1; y++)
            {
                for (int x = Math.Max(0, startX); x < x1; x++)
                {
                    int i = (y * width + x) * bpp;
                    int v = bpp == 3 ? (data[i] + data[i + 1] + data[i + 2]) / 3 : data[i + bpp - 1];
                    histo[v]++;
                    sum += v;
                    n++;
                }
            }
            average = n > 0 ? (float)sum / n : 0f;
            median = max = min = 0f;
            long seen = 0;
            bool minSet = false;
            for (int v = 0; v < 256; v++)
            {
                if (histo[v] == 0) continue;
                if (!minSet) { min = v; minSet = true; }
                max = v;
                if (seen < (n + 1) / 2 && seen + histo[v] >= (n + 1) / 2) median = v;
                seen += histo[v];
            }
        }

        /// <summary>The pattern: discs of 6 to 14 pixels at fixed pseudo-random places on a 2048-pixel
        /// tile (wider than a frame, so no part of a frame repeats in it), with a fine texture, grey
        /// levels 40 (ground) to about 220.</summary>
        static byte[] MakeTile()
        {
            byte[] tile = new byte[Tile * Tile];
            Random rnd = new Random(1456);
            for (int i = 0; i < tile.Length; i++) tile[i] = (byte)(40 + rnd.Next(12));
            for (int d = 0; d < 1280; d++)
            {
                int cx = rnd.Next(Tile), cy = rnd.Next(Tile), r = 6 + rnd.Next(9);
                for (int y = -r; y <= r; y++)
                {
                    for (int x = -r; x <= r; x++)
                    {
                        if (x * x + y * y > r * r) continue;
                        int i = ((cy + y) & (Tile - 1)) * Tile + ((cx + x) & (Tile - 1));
                        tile[i] = (byte)(180 + rnd.Next(40));
                    }
                }
            }
            return tile;
        }
    }
}

/*
 * Turns a raw 24-bit image buffer into a stored frame. The constructor copies the pixels into its
 * own array and can shrink them by an integer divisor, flip rows top to bottom and split a channel
 * through BitmapHandler. It also records the frame's index, channel and capture time.
 */
using System;
using System.Drawing;

namespace Information
{
    public class FRAMEINFO
    {
        public DateTime m_RecordTime;
        public CHANNEL m_Channel;
        public Byte[] m_buffer = null;
        public bool m_bUse = false;
        public int m_nIndex = -1;
        public Size m_Size = Size.Empty;
        public FRAMEINFO(byte[] buffer, int nIndex, Size size, int nDivide, CHANNEL channel, DateTime recordTime,bool bGetChannelSplit,bool bRotate)
        {
            m_bUse = false;
            m_nIndex = nIndex;
            m_RecordTime = recordTime;
            m_Channel = channel;
            
            // Integer division: a 1920x1080 source with nDivide 2 gives 960x540, and
            // GetResizeImage returns the shrunk copy in m_buffer.
            if (nDivide != 1)
            {
                m_Size = new Size(size.Width / nDivide, size.Height / nDivide);
                BitmapHandler.Handler.GetResizeImage(buffer, size, out m_buffer, m_Size,false);
                if (bRotate)
                {
                    // Assumes three bytes per pixel with no row padding; rows go through TempBuf
                    // because reversing them in place would overwrite rows not yet read.
                    int nStride = (m_Size.Width) * 3;
                    byte[] TempBuf = new byte[nStride * m_Size.Height];
                    Array.Copy(m_buffer, TempBuf, nStride * m_Size.Height);

                    for (int y = 0; y < m_Size.Height; y++)
                        Array.Copy(TempBuf, y * nStride, m_buffer, (m_Size.Height - y - 1) * nStride, nStride);
                    TempBuf = null;
                }
            }
            else
            {
                m_Size = size;
                m_buffer = new Byte[m_Size.Width * 3 * m_Size.Height];
                int nStride = (m_Size.Width) * 3;

                if (bRotate)
                {
                    for (int y = 0; y < m_Size.Height; y++)
                        Array.Copy(buffer, y * nStride, m_buffer, (m_Size.Height - y - 1) * nStride, nStride);
                }
                else
                Array.Copy(buffer, m_buffer, nStride * m_Size.Height);
            }

            // Runs last, on the already resized and flipped pixels; ref lets the call replace
            // m_buffer.
            if (bGetChannelSplit)
                BitmapHandler.Handler.GetChannelSplit(ref m_buffer, m_Size, channel,false);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            m_buffer = null;
        }
    }
}

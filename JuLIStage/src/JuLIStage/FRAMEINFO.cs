/*
 * Builds one movie frame from a 3-bytes-per-pixel image. The constructor copies the image or
 * shrinks it by nDivide, can reverse its row order to turn it upside down, and can then pass it
 * through ClassFunctions.GetChannelSplit for the given channel. The frame keeps its own buffer,
 * index, size, channel and record time. Dispose only drops the buffer reference.
 */
using System;
using System.Drawing;

namespace JuLIStage
{
    /// <summary>
    /// Muvie 관련 클래스
    /// </summary>
    public class FRAMEINFO
    {
        public int m_nIndex = -1;
        public byte[] m_buffer = null;
        public Size m_Size = Size.Empty;
        public bool m_bUse = false;
        public DateTime m_RecordTime;

        public Global.CHANNEL m_Channel;




        public FRAMEINFO(byte[] buffer, int nIndex, Size size, int nDivide, Global.CHANNEL channel, DateTime recordTime, bool bGetChannelSplit, bool bRotate)
        {
            this.m_bUse = false;
            this.m_nIndex = nIndex;
            this.m_RecordTime = recordTime;
            this.m_Channel = channel;

            if (nDivide != 1)
            {
                // Integer division: a 1280x960 image with nDivide 2 becomes 640x480, and a size
                // that does not divide evenly loses the remainder.
                this.m_Size = new Size(size.Width / nDivide, size.Height / nDivide);

                ClassFunctions.GetResizeImage(buffer, size, out this.m_buffer, this.m_Size, false);

                if( bRotate )
                {
                  
                    // Here rows are read from and written back into m_buffer itself, so they are
                    // first copied out to a temporary array; otherwise later rows would read data
                    // that was already overwritten.
                    int width = m_Size.Width * 3;
                    byte[] randomBuffer = new byte[width * m_Size.Height];
                    Array.Copy(this.m_buffer, randomBuffer, width * m_Size.Height);

                    for (int nRow = 0; nRow < m_Size.Height; nRow++)
                    {
                        // Row nRow goes to row Height-1-nRow: with Height 480, row 0 lands on row
                        // 479 and row 479 on row 0.
                        Array.Copy(randomBuffer, nRow * width, m_buffer, (m_Size.Height - nRow - 1) * width, width);

                    }

                    randomBuffer = null;

                }

            }
            else
            {


                this.m_Size = size;
                this.m_buffer = new byte[this.m_Size.Width * 3 * this.m_Size.Height];

                int width = m_Size.Width * 3;
                if (bRotate)
                {
                    for (int nRow = 0; nRow < m_Size.Height; nRow++)
                    {
                        Array.Copy(buffer, nRow * width, this.m_buffer, (m_Size.Height - nRow - 1) * width, width);
                    }
                }
                else
                {
                    // The bytes are copied into the new m_buffer, so the frame never shares the
                    // caller's array on this path.
                    Array.Copy(buffer, m_buffer, width * m_Size.Height);

                }
            }

            if (bGetChannelSplit)
            {
                ClassFunctions.GetChannelSplit(ref m_buffer, m_Size, channel, false);
            }
        }


        public void Dispose()
        {

            this.Dispose(true);

        }
        protected virtual void Dispose(bool disposing)
        {
      
            this.m_buffer = null;

        }


    }
}

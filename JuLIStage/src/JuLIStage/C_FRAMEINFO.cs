/*
 * Carries per-step parameters for imaging, autofocus, time-lapse saving and video encoding. It
 * also defines C_FRAMEINFO, which builds its own copy of a captured frame. That constructor can
 * shrink the frame by an integer divisor, reverse its row order when bRotate is set, and reduce it
 * to one channel. Encoding code therefore gets an independent buffer that is already sized and
 * oriented. The other classes are plain field bags whose meaning is set by the code that fills
 * them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;


namespace JuLIStage
{
     public class C_IMAGEPROTOCOLPARAM
     {
          public int Cycle;

          public int PointIndex;

          public C_PLATEPOINT MovePoint;

          public bool bAFskip;

          public bool[] bChannel;

          public C_IMAGEPROTOCOLPARAM(int cycle, int pointIndex, C_PLATEPOINT movepoint, bool bafskip, bool[] bchannel)
          {
               Cycle = cycle;
               PointIndex = pointIndex;
               MovePoint = movepoint;
               bAFskip = bafskip;
               bChannel = bchannel;
          }
     }
     public class C_AUTOFOCUSPLOTOCOLPARAM
     {
          public int m_nCycle = -1;
          public int m_nPointIndex = -1;
          public C_PLATEPOINT m_MovePoint = null;
          public bool m_bAFSkip = false;
          public Global.CHANNEL m_Channel = Global.CHANNEL.NONE;
     }
     public class C_TIMELAPSEIMAGEINFO
     {
          /// <summary>
          /// One slot per channel index, with slots 0 to 3 only.
          /// </summary>
          public string[] ImagePath = new string[4];

          public string[] ImagePositionPath = new string[4];

          public bool bComplete = false;

          public bool bRecord = false;
     }
     public class C_FRAMEINFO
     {
          public int m_nIndex = -1;
          public Size m_Size = Size.Empty;
          public byte[] m_buffer;
          public bool m_bUse;
          public DateTime m_RecordTime;
          public Global.CHANNEL m_Channel;

          

          /// <summary>
          /// Treats buffer as 3 bytes per pixel, with rows packed end to end (stride = width * 3,
          /// no padding). It must hold at least width * 3 * height bytes.
          /// </summary>
          public C_FRAMEINFO(byte[] buffer, int nIndex, Size size, int nDivide, Global.CHANNEL channel, DateTime recordTime, bool bGetChannelSplit, bool bRotate)
          {
               m_bUse = false;
               m_nIndex = nIndex;
               m_RecordTime = recordTime;
               m_Channel = channel;
               if (nDivide != 1)
               {
                    // Integer division truncates, so a 1001x751 frame with nDivide 2 becomes
                    // 500x375. An nDivide of 0 divides by zero.
                    m_Size = new Size(size.Width / nDivide, size.Height / nDivide);
                    ClassFunctions.GetResizeImage(buffer, size, out m_buffer, m_Size, false);
                    if (bRotate)
                    {
                         // The resized image is first copied aside because rows are written back
                         // into m_buffer in reversed order. Reversing in place would overwrite
                         // rows that have not moved yet.
                         int nStride = m_Size.Width * 3;
                         byte[] rotateImage = new byte[nStride * m_Size.Height];
                         Array.Copy(m_buffer, rotateImage, nStride * m_Size.Height);
                         for (int i = 0; i < m_Size.Height; i++)
                         {
                              // Row i goes to row Height-1-i, so four rows in the order 0,1,2,3
                              // end up as 3,2,1,0, a top-to-bottom flip.
                              Array.Copy(rotateImage, i * nStride, m_buffer, (m_Size.Height - i - 1) * nStride, nStride);
                         }
                         rotateImage = null;
                    }

               }
               else
               {
                    m_Size = size;
                    // A new array is made even at full size, so the frame never shares the
                    // caller's buffer.
                    m_buffer = new byte[(m_Size.Width * 3) * m_Size.Height];
                    int nStride = m_Size.Width * 3;
                    if (bRotate)
                    {
                         for (int i = 0; i < m_Size.Height; i++)
                         {
                              // Same row reversal, read straight from the caller's buffer because
                              // source and target arrays differ.
                              Array.Copy(buffer, i * nStride, m_buffer, (m_Size.Height - i - 1) * nStride, nStride);
                         }
                    }
                    else
                    {
                         Array.Copy(buffer, m_buffer, nStride * m_Size.Height);
                    }

               }
               // Channel splitting runs last, on the final-size, already-flipped buffer.
               if (bGetChannelSplit)
                    ClassFunctions.GetChannelSplit(ref m_buffer, m_Size, channel, false);
               
          }
          public void Dispose()
          {
               Dispose(true);
          }
          protected virtual void Dispose(bool disposing)
          {
               // Only drops the buffer reference, so the array can be collected once nothing else
               // holds it.
               m_buffer = null;
          }


     }
     public class C_TIMELAPSECHPARAM
     {
          public Global.CHANNEL m_Channel;
          public string m_Path;
          public string m_ImagePath;
          public Size m_ImageResolution;
          public int m_nPointIndex;
          public int m_nX;
          public int m_nY;
          public int m_nCycle;
     }

     public class C_TIMELAPSERECORDENCODETHREADPARAM
     {
          public List<C_FRAMEINFO> m_VideoSet;
          public string m_AviPath;
          public Size m_VideoSize;
          public int m_nFrameIndex;
          public int m_nIndex;
          public int m_WellIndex;
          public int m_PointIndex;
          public string[] m_XmlPaths;
          public bool m_bTimelapseRecordMergeThread;
          public int m_EncodingThreadNo = -1;
          public int m_EncodeFrameLength = -1;
          public List<bool> m_EncodeThreadFlag;
     }
}

/*
 * Serializable image adjustments kept in four-element arrays, plus one background-correction
 * switch; Clone returns a copy with separate arrays, so editing the copy leaves the source
 * untouched.
 */
using System;

namespace Information
{
    [Serializable]
    public class ImageEditValue
    {
        public Byte[] m_Brightness = new Byte[4];
        public double[] m_Contrast = new double[4];
        public bool[] m_bAutoAdjust = new bool[4];

        public bool[] m_bUsedValue = new bool[4];


        public bool m_bBgCorrection = false;
        

        /// <summary>
        /// Every slot starts at brightness 100 and contrast 0.0, with its auto-adjust and used
        /// flags false.
        /// </summary>
        public ImageEditValue()
        {
            m_bUsedValue = new bool[4];
            for (int n = 0; n < 4; n++)
            {
                m_Brightness[n] = 100;
                m_Contrast[n] = 0.0;
            }
            m_bAutoAdjust = new bool[4];
        }
        public object Clone()
        {
            // MemberwiseClone covers m_bBgCorrection; each array is then replaced by its own copy,
            // and a null array stays null.
            ImageEditValue clone = (ImageEditValue)this.MemberwiseClone();
            clone.m_Brightness = m_Brightness != null ? (Byte[])m_Brightness.Clone() : null;
            clone.m_Contrast = m_Contrast != null ? (double[])m_Contrast.Clone() : null;
            clone.m_bAutoAdjust = m_bAutoAdjust != null ? (bool[])m_bAutoAdjust.Clone() : null;
            clone.m_bUsedValue = m_bUsedValue != null ? (bool[])m_bUsedValue.Clone() : null;
            return clone;
        }
    }
}

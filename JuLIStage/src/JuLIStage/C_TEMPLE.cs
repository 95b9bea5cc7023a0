/*
 * Holds a template bitmap with its search point, search size and canvas size, and can deep-copy
 * itself through binary serialization.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace JuLIStage
{
    [Serializable]
    public class C_TEMPLE
    {
        private Bitmap      m_Image;
        /// <summary>
        /// Point.Empty and Size convert implicitly to these float types.
        /// </summary>
        private PointF      m_SearchPoint = Point.Empty;
        private SizeF       m_SearchSize = new Size(0, 0);
        private SizeF       m_CanvasSize = new Size(0, 0);

        public C_TEMPLE()
        {
        }

        /// <summary>
        /// The getter returns the stored bitmap itself, so callers must not dispose it. The setter
        /// disposes the previous bitmap and keeps a clone, so the caller may dispose its own. A
        /// null value throws at Clone.
        /// </summary>
        public Bitmap TempleImage
        {
            get { return m_Image; }
            set
            {
                if(m_Image != null)
                {
                    m_Image.Dispose();
                }
                m_Image = value.Clone() as Bitmap;
            }
        }

        public PointF SearchPoint
        {
            get { return m_SearchPoint; }
            set { m_SearchPoint = value; }
        }

        public SizeF SearchSize
        {
            get { return m_SearchSize; }
            set { m_SearchSize = value; }
        }

        public SizeF CanvasSize
        {
            get { return m_CanvasSize; }
            set { m_CanvasSize = value; }
        }

        public object Clone()
        {
            object obj = null;
            BinaryFormatter b = new BinaryFormatter();
            using (Stream objectStream = new MemoryStream())
            {
                b.Serialize(objectStream, this);
                objectStream.Seek(0, SeekOrigin.Begin);
                obj = b.Deserialize(objectStream);
                objectStream.Close();
            }
            return obj;
        }
    }
}

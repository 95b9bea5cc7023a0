/*
 * Holds confluence readings per channel, plus several small cursor lists that hand out queued work
 * items one at a time. A caller fills a list, then calls bUse or Use repeatedly; Use returns each
 * entry once, in insertion order, and returns null when the list runs out. Clear rewinds a list so
 * it can be refilled. The remaining classes are plain field bags passed between image-saving and
 * processing steps.
 */
using System;
using System.Collections.Generic;

namespace JuLIStage
{
     public class C_CONFLUENCEVALUE
    {
        public int ConfluenceRange;
        public int ConfluenceBase;
        public int ConfluenceFLevel;

        public int nValue;

        /// <summary>
        /// One list per channel, indexed by the Global.CHANNEL value cast to int. The array has
        /// four slots, so only channel values 0 to 3 fit, and any other index throws.
        /// </summary>
        public List<int>[] Values = new List<int>[4];

        /// <summary>
        /// Starts at -1 until a caller assigns it; nothing in this class changes it.
        /// </summary>
        public int WellIndex = -1;

        public int PointIndex = -1;

        public int WoundHealingPoint = -1;

        /// <summary>
        /// Creates the lists for BF, BLUE, GREEN and RED, so those Values entries are never null.
        /// </summary>
        public C_CONFLUENCEVALUE()
        {
            Values[(int)Global.CHANNEL.BF] = new List<int>();
            Values[(int)Global.CHANNEL.BLUE] = new List<int>();
            Values[(int)Global.CHANNEL.GREEN] = new List<int>();
            Values[(int)Global.CHANNEL.RED] = new List<int>();
            nValue = 0;
        }
        /// <summary>
        /// Empties the existing lists rather than replacing them. A reference a caller already
        /// holds to a list stays valid and sees it emptied.
        /// </summary>
        public void ValueClear()
        {
            Values[(int)Global.CHANNEL.BF].Clear();
            Values[(int)Global.CHANNEL.BLUE].Clear();
            Values[(int)Global.CHANNEL.GREEN].Clear();
            Values[(int)Global.CHANNEL.RED].Clear();
            nValue = 0;
        }
    }

    /// <summary>
    /// Cursor over queued confluence parameters. The constructor starts the cursor at 0, so entries
    /// can be taken as soon as they are added.
    /// </summary>
    public class C_CONFLUENCEVALUEPARAMINFO
    {
        public int m_nIndex = -1;
        public List<C_CONFLUENCEVALUEPARAM> m_ConfluenceList = null;
        public C_CONFLUENCEVALUEPARAMINFO()
        {
            m_nIndex = 0;
            m_ConfluenceList = new List<C_CONFLUENCEVALUEPARAM>();
        }
        /// <summary>
        /// Returns the next entry and moves the cursor on, or null once every entry has been handed
        /// out.
        /// </summary>
        public C_CONFLUENCEVALUEPARAM Use()
        {
            if (bUse() == false)
                return null;
            // The post-increment returns the current entry, then advances the cursor. With three
            // entries, successive calls yield items 0, 1 and 2, then null.
            return m_ConfluenceList[m_nIndex++];
        }
        /// <summary>
        /// Reports whether Use would return an entry. It is false for a null or empty list, or once
        /// the cursor has passed the last item.
        /// </summary>
        public bool bUse()
        {
            if (m_ConfluenceList == null || m_ConfluenceList.Count == 0)
                return false;
            if (m_nIndex >= m_ConfluenceList.Count)
                return false;
            return true;
        }
        /// <summary>
        /// Rewinds the cursor to 0 and empties the list, creating a new list if it was null, so the
        /// object can be filled and consumed again.
        /// </summary>
        public void Clear()
        {
            m_nIndex = 0;
            if (m_ConfluenceList == null)
                m_ConfluenceList = new List<C_CONFLUENCEVALUEPARAM>();
            m_ConfluenceList.Clear();
        }
    }

    public class C_CONFLUENCEVALUEPARAM
    {
        public int WellIndex;
        public int nPointIndex;
        public int nMoveIndex;
        public string[] ImagePath;
        public bool[] Channel;
    }

    /// <summary>
    /// Same cursor pattern, but the constructor sets the cursor to -1. Use therefore returns null,
    /// even when entries have been added, until Clear moves the cursor to 0.
    /// </summary>
    public class C_IMAGEAFTERPROCESSVALUEPARAMINFO
    {
        public int m_nIndex = -1;
        public List<C_IMAGEAFTERPROCESSVALUEPARAM> m_ProcessValue = null;

        public C_IMAGEAFTERPROCESSVALUEPARAMINFO()
        {
            m_nIndex = -1;
            m_ProcessValue = new List<C_IMAGEAFTERPROCESSVALUEPARAM>();
        }
        public C_IMAGEAFTERPROCESSVALUEPARAM Use()
        {
            if (bUse() == false)
                return null;
            // Extra guard for the negative cursor, which bUse does not reject.
            if (m_nIndex < 0 || m_ProcessValue.Count <= m_nIndex)
                return null;
            return m_ProcessValue[m_nIndex++];
        }
        public bool bUse()
        {
            if (m_ProcessValue == null || m_ProcessValue.Count == 0)
                return false;
            if (m_nIndex >= m_ProcessValue.Count)
                return false;
            return true;
        }
        public void Clear()
        {
            m_nIndex = 0;
            if (m_ProcessValue == null)
                m_ProcessValue = new List<C_IMAGEAFTERPROCESSVALUEPARAM>();
            m_ProcessValue.Clear();
        }
    }

    /// <summary>
    /// Same cursor pattern over time-lapse channel parameters. It also starts at -1, so Clear must
    /// run before Use returns anything.
    /// </summary>
    public class C_ALLIMAGESAVEPROCESSPARAM
    {
        public int m_nIndex = -1;
        public List<C_TIMELAPSECHPARAM> m_ProcessValue = null;

        public C_ALLIMAGESAVEPROCESSPARAM()
        {
            m_nIndex = -1;
            m_ProcessValue = new List<C_TIMELAPSECHPARAM>();
        }
        public C_TIMELAPSECHPARAM Use()
        {
            if (bUse() == false)
                return null;
            if (m_nIndex < 0 || m_ProcessValue.Count <= m_nIndex)
                return null;
            return m_ProcessValue[m_nIndex++];
        }
        public bool bUse()
        {
            if (m_ProcessValue == null || m_ProcessValue.Count == 0)
                return false;
            if (m_nIndex >= m_ProcessValue.Count)
                return false;
            return true;
        }
        public void Clear()
        {
            m_nIndex = 0;
            if (m_ProcessValue == null)
                m_ProcessValue = new List<C_TIMELAPSECHPARAM>();
            m_ProcessValue.Clear();
        }
    }

    public class C_TIMESTITCHIMAGESAVEPARAM
    {
        public byte[] buffer;
        public string Imagepath;
        public C_TIMELAPSESCANIMAGESAVEPARAM TimelapseScanImageSaveParam;
    }

    public class C_TIMELAPSEIMAGESAVEPARAM
    {
        public int nCycle = -1;
        public int nPointIndex = -1;
        public byte[][] snapImages;
        public C_CONFLUENCEVALUEPARAM confluenceValueParam;
        public string[] xmlpaths;
        public bool FindPositionPath;
        public bool[] bChannel;
    }
    public class C_TIMELAPSEIMAGESAVETHREADFORZSTACKPARAM
    {
        public byte[] snapImages;
        public Global.CHANNEL nchannel;
        public bool bPseudo;
        public string path;
    }
    public class C_IMAGEAFTERPROCESSVALUEPARAM
    {
        public string ImagePath;
        public Global.CHANNEL Channel;
        public bool m_bChannelSplit;

        public C_IMAGEAFTERPROCESSVALUEPARAM(string imagepath, Global.CHANNEL channel)
        {
            ImagePath = imagepath;
            Channel = channel;
            m_bChannelSplit = false;
        }

        /// <summary>
        /// Lets the caller set the channel-split flag; the other constructor always leaves it
        /// false.
        /// </summary>
        public C_IMAGEAFTERPROCESSVALUEPARAM(string imagepath, Global.CHANNEL channel, bool bChannelSplit)
        {
            ImagePath = imagepath;
            Channel = channel;
            m_bChannelSplit = bChannelSplit;
        }
    }
}

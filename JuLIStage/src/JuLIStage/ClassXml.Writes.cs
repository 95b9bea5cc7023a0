/*
 * Updates a project XML file in place: each writer loads the whole document, changes one section
 * and saves it back to XmlPath. The shared m_bWriteXML flag makes a writer return false while
 * another writer is in progress, and each writer clears the flag again on success or failure.
 * SetProjectElapseTime and SetProjectElapseImageIndex only change values that already exist.
 * SetConfluenceValue creates any missing confluence nodes. GetProjectElapseImageIndex reads an
 * image index back without touching the flag.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

using Information;

namespace JuLIStage
{
    public partial class ClassXml
    {
        /// <summary>
        /// Rewrites the time-lapse elapsed time. Returns false when another write is running or
        /// when loading or saving fails. A file without the elapsed element is saved unchanged and
        /// still returns true.
        /// </summary>
        public bool SetProjectElapseTime(double nElapseTime)
        {
            // A write already in progress makes this call return false at once rather than wait.
            if (m_bWriteXML)
                return false;
            m_bWriteXML = true;

            try
            {             
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(this.XmlPath);

                XmlNode ProjectInfoNode = null;
                XmlNode TargetNode = null;

                ProjectInfoNode = doc.SelectSingleNode(XML_PROJECTINFO);
                if (ProjectInfoNode != null)
                {
                    TargetNode = ProjectInfoNode.SelectSingleNode(XML_TIMELAPSE); 
                    if (TargetNode != null)
                    {
                        // When the element exists its text is replaced. The (int) cast truncates,
                        // so an elapsed time of 12.9 is written as 12.
                        if (TargetNode.SelectSingleNode(XML_ELAPSETIME) != null)
                        {
                            // Written as a whole number, because LoadProjectInfo reads
                            // ELAPSETIME with int.Parse.
                            TargetNode.SelectSingleNode(XML_ELAPSETIME).InnerText = string.Format("{0}", (int)nElapseTime);
                        }
                    }
                }

                // The document is saved even when no element was changed.
                doc.Save(this.XmlPath);
            }
            catch
            {
                m_bWriteXML = false;
                return false;
            }
            finally
            {
                // finally clears the flag on every path, including after the catch has already
                // cleared it.
                m_bWriteXML = false;
            }

            return true;

        }

        // [저장]
        //      WELLINDEX : A01~
        //      MoveIndex : 1~
        //      Xml_mode  : "Live PHASE"/"Live EPI"/"TIMELAPSE EPI" 등등 
        public bool SetProjectElapseImageIndex(string WellNo, int MoveIndex, string xml_mode, int nImageIndex)
        {
            if (m_bWriteXML)
                return false;
            m_bWriteXML = true;

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(this.XmlPath);

                XmlNode ProjectInfoNode = null;
                XmlNode TargetNode = null;
                XmlNode TargetNode2 = null;

                ProjectInfoNode = doc.SelectSingleNode(XML_PROJECTINFO);
                if (ProjectInfoNode != null)
                {
                    TargetNode = ProjectInfoNode.SelectSingleNode(XML_TIMELAPSE); 
                    if (TargetNode != null)
                    {
                        if (TargetNode.SelectSingleNode(XML_WELLINFO) != null)
                        {
                            // The point name is XML_POINT plus the unpadded MoveIndex, so
                            // MoveIndex 3 gives XML_POINT + "3". These are the same names
                            // LoadProjectInfo reads.
                            TargetNode2 = TargetNode.SelectSingleNode(XML_WELLINFO).SelectSingleNode(WellNo).SelectSingleNode(XML_POINT + string.Format("{0}", MoveIndex));
                            if (TargetNode2.Attributes != null && TargetNode2.Attributes[xml_mode] != null)
                            {
                                TargetNode2.Attributes[xml_mode].Value = string.Format("{0}", nImageIndex);
                            }
                        }
                    }
                }

                doc.Save(this.XmlPath);
            }
            catch
            {
                m_bWriteXML = false;
                return false;
            }
            
            // With no finally block here, the flag is cleared separately in the catch and on this
            // success path.
            m_bWriteXML = false;
            return true;
        }

        // [로딩]
        /// <summary>
        /// WELLINDEX : A01~
        /// MoveIndex : 1~
        /// Xml_mode  : "Live PHASE"/"Live EPI"/"TIMELAPSE EPI" 등등
        /// </summary>
        /// <param name="WellNo"></param>
        /// <param name="MoveIndex"></param>
        /// <param name="xml_mode"></param>
        /// <param name="nImageIndex"></param>
        /// <returns></returns>
        public bool GetProjectElapseImageIndex(string WellNo, int MoveIndex, string xml_mode, out int nImageIndex)
        {
            nImageIndex = -1;

            bool bRet = false;

            try
            {

                // FileShare.ReadWrite lets the file be opened while another handle has it open for
                // writing. The document is fully loaded into memory before the stream is closed.
                using (FileStream fileStream = new FileStream(XmlPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(fileStream);
                    fileStream.Close();

                    XmlNode ProjectInfoNode = null;
                    XmlNode TargetNode = null;
                    XmlNode TargetNode2 = null;
                    XmlNode TargetNode3 = null;

                    ProjectInfoNode = doc.SelectSingleNode(XML_PROJECTINFO);
                    if (ProjectInfoNode != null)
                    {
                        TargetNode = ProjectInfoNode.SelectSingleNode(XML_TIMELAPSE);
                        if (TargetNode != null)
                        {
                            if (TargetNode.SelectSingleNode(XML_WELLINFO) != null)
                            {
                                TargetNode2 = TargetNode.SelectSingleNode(XML_WELLINFO).SelectSingleNode(WellNo);
                                if (TargetNode2 != null)
                                {
                                    TargetNode3 = TargetNode2.SelectSingleNode(XML_POINT + string.Format("{0}", MoveIndex));
                                    if (TargetNode3 != null 
                                        && TargetNode3.Attributes != null && TargetNode3.Attributes[xml_mode] != null)
                                    {
                                        // A non-numeric attribute throws before nImageIndex is
                                        // assigned, so the swallowed exception leaves -1 and
                                        // false.
                                        nImageIndex = int.Parse(TargetNode3.Attributes[xml_mode].Value);
                                        bRet = true;
                                    }
                                    else
                                        bRet = false;
                                }
                                else
                                {
                                    bRet = false;
                                }
                            }
                        }
                    }
                    fileStream.Close();
                }
                
            }
            catch
            {
            }

            return bRet;
        }

        /// <summary>
        /// Writes confluence settings and per-well, per-point values under the confluence node,
        /// creating any node or attribute that does not yet exist. Entries in confluenceValueList
        /// are matched to wells by each value's WellIndex; the dictionary keys are not used.
        /// </summary>
        public bool SetConfluenceValue(PROJECTINFO projecteinfo, VESSELINFO dishinfo, Dictionary<string, CONFLUENCEVALUE> confluenceValueList)
        {
            if (m_bWriteXML)
                return false;
            m_bWriteXML = true;

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(this.XmlPath);

                XmlNode ProjectInfoNode = null;
                XmlNode ConfluenceInfoNode = null;
                XmlNode WellInfoInfoNode = null;
                XmlNode TargetNode = null;
                XmlNode TargetNode2 = null;
                XmlNode TargetNode3 = null;
                
                ProjectInfoNode = doc.SelectSingleNode(XML_PROJECTINFO);
                if (ProjectInfoNode != null)
                {
                    ConfluenceInfoNode = ProjectInfoNode.SelectSingleNode(XML_CONFLUENCEINFO);
                    // A newly created confluence node is attached to the project node only at the
                    // end, by the final AppendChild.
                    if (ConfluenceInfoNode == null)
                    {
                        ConfluenceInfoNode = doc.CreateElement(XML_CONFLUENCEINFO);
                    }

                    if (ConfluenceInfoNode.SelectSingleNode(XML_USED) == null)
                    {
                        ConfluenceInfoNode.AppendChild(CreateNode(doc, XML_USED, (projecteinfo.m_bConfluence) ? XML_TRUE : XML_FALSE));
                    }
                    else
                    {
                        ConfluenceInfoNode.SelectSingleNode(XML_USED).InnerText = (projecteinfo.m_bConfluence) ? XML_TRUE : XML_FALSE;
                    }

                    if (ConfluenceInfoNode.SelectSingleNode(XML_WOUNDHEALING) == null)
                    {
                        ConfluenceInfoNode.AppendChild(CreateNode(doc, XML_WOUNDHEALING, (projecteinfo.m_bWoundHeling) ? XML_TRUE : XML_FALSE));
                    }
                    else
                    {
                        ConfluenceInfoNode.SelectSingleNode(XML_WOUNDHEALING).InnerText = (projecteinfo.m_bWoundHeling) ? XML_TRUE : XML_FALSE;
                    }

                    if (ConfluenceInfoNode.SelectSingleNode(XML_CONFLUENCESENSITIVITY) == null)
                    {
                        ConfluenceInfoNode.AppendChild(CreateNode(doc, XML_CONFLUENCESENSITIVITY, string.Format("{0}", projecteinfo.m_nSensitivity)));
                    }
                    else
                    {
                        ConfluenceInfoNode.SelectSingleNode(XML_CONFLUENCESENSITIVITY).InnerText = string.Format("{0}", projecteinfo.m_nSensitivity);
                    }

                    if (ConfluenceInfoNode.SelectSingleNode(XML_CONFLUENCEBACKGROUNDLEVEL) == null)
                    {
                        ConfluenceInfoNode.AppendChild(CreateNode(doc, XML_CONFLUENCEBACKGROUNDLEVEL, string.Format("{0}", projecteinfo.m_nBackGrounLevel)));
                    }
                    else
                    {
                        ConfluenceInfoNode.SelectSingleNode(XML_CONFLUENCEBACKGROUNDLEVEL).InnerText = string.Format("{0}", projecteinfo.m_nBackGrounLevel);
                    }

                    // The well grid size written here comes from dishinfo, and the loops below
                    // visit every well of that grid. A new well list node is also attached only
                    // near the end.
                    WellInfoInfoNode = ConfluenceInfoNode.SelectSingleNode(XML_WELL);
                    if (WellInfoInfoNode == null)
                    {
                        WellInfoInfoNode = doc.CreateElement(XML_WELL);
                    }

                    if (WellInfoInfoNode.Attributes["X"] == null)
                        WellInfoInfoNode.Attributes.Append(doc.CreateAttribute("X"));
                    WellInfoInfoNode.Attributes["X"].Value = string.Format("{0}", dishinfo.nX);

                    if (WellInfoInfoNode.Attributes["Y"] == null)
                        WellInfoInfoNode.Attributes.Append(doc.CreateAttribute("Y"));
                    WellInfoInfoNode.Attributes["Y"].Value = string.Format("{0}", dishinfo.nY);
                       
                    // WellIndex 마다...
                    for (int nCntY = 0; nCntY < dishinfo.nY; nCntY++)
                    {
                        for (int nCntX = 0; nCntX < dishinfo.nX; nCntX++)
                        {
                            // Wells are keyed and numbered as in LoadProjectInfo: with dishinfo.nX
                            // = 12, nCntY = 1 and nCntX = 2 give key "B03" and index 15.
                            string key = string.Format("{0}{1:00}", (char)((int)'A' + nCntY), (nCntX + 1));
                            int index = nCntY * dishinfo.nX + nCntX + 1;

                            TargetNode = WellInfoInfoNode.SelectSingleNode(key);
                            if (TargetNode == null)
                            {
                                TargetNode = doc.CreateElement(key);
                                
                            }
                            if (TargetNode.Attributes[XML_USED] == null)
                                TargetNode.Attributes.Append(doc.CreateAttribute(XML_USED));
                            // Every well is first marked unused. It becomes used only when at
                            // least one confluence value carries its index.
                            TargetNode.Attributes[XML_USED].Value = XML_FALSE;

                            // cnt counts the values matched to this well and is written to the
                            // well's number attribute after the loop.
                            int cnt = 0;
                            foreach (KeyValuePair<string, CONFLUENCEVALUE> temp in confluenceValueList)
                            {
                               
                                if (temp.Value.WellIndex == index)
                                {
                                    // 해당 Well에 저장되어야 하는 Point가 나옴.
                                    // Confluence 값도 나옴.
                                    cnt++;
                                    TargetNode.Attributes[XML_USED].Value = XML_TRUE;
                                    CONFLUENCEVALUE confluenceValue = temp.Value;

                                    // Point nodes are looked up by name first, so rerunning with
                                    // the same point index overwrites that node's attributes
                                    // instead of adding a second node.
                                    TargetNode2 = TargetNode.SelectSingleNode(XML_POINT + string.Format("{0}", confluenceValue.PointIndex));
                                    if (TargetNode2 == null)
                                    {
                                        TargetNode2 = doc.CreateElement(XML_POINT + string.Format("{0}", confluenceValue.PointIndex));
                                    }

                                    if (TargetNode2.Attributes[XML_VALUE] == null)
                                        TargetNode2.Attributes.Append(doc.CreateAttribute(XML_VALUE));
                                    // The value attribute holds nValue, the number of numbered
                                    // value children written below.
                                    TargetNode2.Attributes[XML_VALUE].Value = string.Format("{0}", confluenceValue.nValue);

                                    // 선택한 채널들 Value 값 나옴.
                                    for (int ch = 0; ch < 4; ch++)
                                    {
                                        if (TargetNode2.Attributes[ClassFunctions.GetChannelXmlString((Global.CHANNEL)ch)] == null)
                                            TargetNode2.Attributes.Append(doc.CreateAttribute(ClassFunctions.GetChannelXmlString((Global.CHANNEL)ch)));
                                        // Each channel attribute on the point records whether that
                                        // channel is saved.
                                        TargetNode2.Attributes[ClassFunctions.GetChannelXmlString((Global.CHANNEL)ch)].Value = (projecteinfo.m_bChannelSave[ch]) ? XML_TRUE : XML_FALSE;
                                    }

                                    // Value_000001~ 선택한 채널들 Confluence Value가 나옴
                                    for (int index2 = 0; index2 < confluenceValue.nValue; index2 ++)
                                    {
                                        // Child names are XML_VALUE plus a six-digit one-based
                                        // number, so index2 = 0 gives the suffix "000001".
                                        TargetNode3 = TargetNode2.SelectSingleNode(XML_VALUE + string.Format("{0:000000}", index2 + 1));
                                        if (TargetNode3 == null)
                                            TargetNode3 = doc.CreateElement(XML_VALUE + string.Format("{0:000000}", index2 + 1));

                                        for (int ch = 0; ch < 4; ch++)
                                        {
                                            if (TargetNode3.Attributes[ClassFunctions.GetChannelXmlString((Global.CHANNEL)ch)] == null)
                                                TargetNode3.Attributes.Append(doc.CreateAttribute(ClassFunctions.GetChannelXmlString((Global.CHANNEL)ch)));

                                            // A channel that is not saved, or whose list has fewer
                                            // than index2 + 1 entries, gets "0".
                                            if (projecteinfo.m_bChannelSave[ch] && confluenceValue.Values[ch].Count > index2)
                                            {
                                                TargetNode3.Attributes[ClassFunctions.GetChannelXmlString((Global.CHANNEL)ch)].Value = string.Format("{0}", confluenceValue.Values[ch][index2]);
                                            }
                                            else
                                            {
                                                TargetNode3.Attributes[ClassFunctions.GetChannelXmlString((Global.CHANNEL)ch)].Value = "0";
                                            }
                                        }

                                        // AppendChild on a node already in the tree moves it to
                                        // the end of its parent, so existing nodes are reordered
                                        // but not duplicated.
                                        TargetNode2.AppendChild(TargetNode3);
                                    }
                                    

                                    TargetNode.AppendChild(TargetNode2);
                                }
                            }

                            if (TargetNode.Attributes[XML_NUMBER] == null)
                                TargetNode.Attributes.Append(doc.CreateAttribute(XML_NUMBER));
                            // The number attribute is the point count that LoadProjectInfo reads
                            // back as a well's number of points.
                            TargetNode.Attributes[XML_NUMBER].Value = string.Format("{0}", cnt);
                            WellInfoInfoNode.AppendChild(TargetNode);
                        }
                    }
                    ConfluenceInfoNode.AppendChild(WellInfoInfoNode);
                    // Appending the confluence node last also moves an existing confluence node to
                    // the end of the project node.
                    ProjectInfoNode.AppendChild(ConfluenceInfoNode);
                }


                doc.Save(this.XmlPath);
            }
            catch
            {
                m_bWriteXML = false;
                return false;
            }
            finally
            {
                m_bWriteXML = false;
            }
            
            return true;
        }
    }
}

/*
 * Reads and writes settings in the XML file at XmlPath: timing values and per-magnification stage
 * distances under the XML_SYSTEMINFO root, the vessel map and per-well scan data under
 * XML_MAPINFO, and per-vendor plate geometry under XML_PLATEINFO. Every method reloads the file
 * with XmlDocument.Load, and every writer saves the whole document back with Save, so the file is
 * the only state shared between calls. The writers share one find-or-create pattern: select a
 * child by name, append an empty element or attribute if it is absent, then set its text or value.
 * SetMapInfo lays out the well grid, AddMapInfo fills one well's scan details, and LoadMapInfo
 * reads those details back, returning false when a required piece is missing or cannot be parsed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Drawing;

namespace JuLIStage
{
    public partial class ClassXml
    {
        /// <summary>
        /// Stores nTime as decimal text in the XML_UVTIME element under XML_SYSTEMINFO/XML_SYSTEM,
        /// creating XML_SYSTEM and XML_UVTIME first if either is missing. When the XML_SYSTEMINFO
        /// root itself is absent nothing is changed, but the document is still written back to
        /// XmlPath.
        /// </summary>
        public void SetSystemUVTime(int nTime)
        {
            XmlDocument xmldoc = new XmlDocument();
            // Load reads and parses the whole file on every call and throws if XmlPath cannot be
            // read or is not well-formed XML, so the file must already exist with its root
            // elements.
            xmldoc.Load(XmlPath);

            XmlNode node = null;
            XmlNode childNode = null;
            XmlNode childNode2 = null;

            node = xmldoc.SelectSingleNode(XML_SYSTEMINFO);

            if (node != null)
            {
                // Find-or-create step: a missing XML_SYSTEM is appended empty, so the following
                // SelectSingleNode is guaranteed to return a node.
                if (node.SelectSingleNode(XML_SYSTEM) == null)
                {
                    node.AppendChild(xmldoc.CreateElement(XML_SYSTEM));
                }

                childNode = node.SelectSingleNode(XML_SYSTEM);

                if (childNode.SelectSingleNode(XML_UVTIME) == null)
                {
                    childNode.AppendChild(xmldoc.CreateElement(XML_UVTIME));
                }

                childNode2 = childNode.SelectSingleNode(XML_UVTIME);
                // For example, nTime = 120 is stored as the text "120", and any previous text is
                // replaced.
                childNode2.InnerText = nTime.ToString();

                // Appending a node that is already in the tree moves it to the end of its parent
                // rather than copying it, so this line and the next leave XML_UVTIME and
                // XML_SYSTEM as the last children of their parents, with no duplicates.
                childNode.AppendChild(childNode2);

                node.AppendChild(childNode);
            }

            xmldoc.Save(XmlPath);
        }

        /// <summary>
        /// Same find-or-create pattern as SetSystemUVTime, writing nSleep as decimal text into the
        /// XML_CAMERARESETSLEEP element under XML_SYSTEM.
        /// </summary>
        public void SetSystemCameraResetSleep(int nSleep)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(XmlPath);

            XmlNode node = null;
            XmlNode childNode = null;
            XmlNode childNode2 = null;

            node = xmldoc.SelectSingleNode(XML_SYSTEMINFO);

            if (node != null)
            {
                if (node.SelectSingleNode(XML_SYSTEM) == null)
                {
                    node.AppendChild(xmldoc.CreateElement(XML_SYSTEM));
                }

                childNode = node.SelectSingleNode(XML_SYSTEM);

                if (childNode.SelectSingleNode(XML_CAMERARESETSLEEP) == null)
                {
                    childNode.AppendChild(xmldoc.CreateElement(XML_CAMERARESETSLEEP));
                }

                childNode2 = childNode.SelectSingleNode(XML_CAMERARESETSLEEP);
                childNode2.InnerText = nSleep.ToString();

                childNode.AppendChild(childNode2);

                node.AppendChild(childNode);
            }

            xmldoc.Save(XmlPath);
        }

        /// <summary>
        /// Same find-or-create pattern, but the boolean is stored as the XML_TRUE or XML_FALSE
        /// string constant rather than as a number.
        /// </summary>
        public void SetSystemDisplayTime(bool bDisplay)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(XmlPath);

            XmlNode node = null;
            XmlNode childNode = null;
            XmlNode childNode2 = null;

            node = xmldoc.SelectSingleNode(XML_SYSTEMINFO);

            if (node != null)
            {
                if (node.SelectSingleNode(XML_SYSTEM) == null)
                {
                    node.AppendChild(xmldoc.CreateElement(XML_SYSTEM));
                }

                childNode = node.SelectSingleNode(XML_SYSTEM);

                if (childNode.SelectSingleNode(XML_DISPLAYTIME) == null)
                {
                    childNode.AppendChild(xmldoc.CreateElement(XML_DISPLAYTIME));
                }

                childNode2 = childNode.SelectSingleNode(XML_DISPLAYTIME);
                // A reader of this value has to compare against the same XML_TRUE and XML_FALSE
                // constants to get the flag back.
                childNode2.InnerText = bDisplay ? XML_TRUE : XML_FALSE;

                childNode.AppendChild(childNode2);

                node.AppendChild(childNode);
            }

            xmldoc.Save(XmlPath);
        }

        /// <summary>
        /// Writes two independent values into the sibling elements XML_HEATINGWATINGTIME and
        /// XML_HEATINGWATINGTIME2. Each element is found or created on its own, so a file that
        /// already holds only one of them gets the other added. For example, (30, 60) stores "30"
        /// and "60".
        /// </summary>
        public void SetSystemHeatingWatingTime(int nTime, int nTime2)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(XmlPath);

            XmlNode node = null;
            XmlNode childNode = null;
            XmlNode childNode2 = null;

            node = xmldoc.SelectSingleNode(XML_SYSTEMINFO);

            if (node != null)
            {
                if (node.SelectSingleNode(XML_SYSTEM) == null)
                {
                    node.AppendChild(xmldoc.CreateElement(XML_SYSTEM));
                }

                childNode = node.SelectSingleNode(XML_SYSTEM);

                if (childNode.SelectSingleNode(XML_HEATINGWATINGTIME) == null)
                {
                    childNode.AppendChild(xmldoc.CreateElement(XML_HEATINGWATINGTIME));
                }

                childNode2 = childNode.SelectSingleNode(XML_HEATINGWATINGTIME);
                childNode2.InnerText = nTime.ToString();
                childNode.AppendChild(childNode2);

                // The second element is looked up under the same XML_SYSTEM node, so both values
                // end up as siblings.
                if (childNode.SelectSingleNode(XML_HEATINGWATINGTIME2) == null)
                {
                    childNode.AppendChild(xmldoc.CreateElement(XML_HEATINGWATINGTIME2));
                }

                childNode2 = childNode.SelectSingleNode(XML_HEATINGWATINGTIME2);
                childNode2.InnerText = nTime2.ToString();
                childNode.AppendChild(childNode2);

                node.AppendChild(childNode);
            }

            xmldoc.Save(XmlPath);
        }

        /// <summary>
        /// Records the map-wide settings under XML_MAPINFO: the lens, the vessel type, the camera
        /// and view resolutions, the stage load point, the well distance, and a grid of well
        /// elements. Wells are only added, never removed, so a grid from an earlier, larger vessel
        /// keeps its extra well elements.
        /// </summary>
        public void SetMapInfo(VIEWRESOLUTIONBYMAGNIFICATION magnification, PREVIEWVESSELINFO dishinfo)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(XmlPath);

            XmlNode node = null;
            XmlNode childNode = null;
            XmlNode childNode2 = null;

            // If the XML_MAPINFO root is missing, every step below is skipped and the file is
            // saved unchanged.
            node = xmldoc.SelectSingleNode(XML_MAPINFO);

            if (node != null)
            {
                if (node.SelectSingleNode(XML_MAGNIFICATION) == null)
                {
                    node.AppendChild(xmldoc.CreateElement(XML_MAGNIFICATION));
                }

                childNode = node.SelectSingleNode(XML_MAGNIFICATION);

                // A magnification other than X4, X10 or X20 leaves the element's existing text
                // untouched, or empty if it was just created.
                if (magnification.Magnification == Global.MAGNIFICATION.X4)
                {
                    childNode.InnerText = XML_LENS_X4;
                }
                else if (magnification.Magnification == Global.MAGNIFICATION.X10)
                {
                    childNode.InnerText = XML_LENS_X10;
                }
                else if (magnification.Magnification == Global.MAGNIFICATION.X20)
                {
                    childNode.InnerText = XML_LENS_X20;
                }

                node.AppendChild(childNode);

                if (node.SelectSingleNode(XML_VESSELTYPE) == null)
                {
                    node.AppendChild(xmldoc.CreateElement(XML_VESSELTYPE));
                }

                childNode = node.SelectSingleNode(XML_VESSELTYPE);

                // The vessel type is stored as text through GetVesselStringByType. The loaders
                // turn it back with GetVesselTypeByString, so the two mappings must stay in step
                // for a round trip to work.
                childNode.InnerText = GetVesselStringByType(dishinfo.m_VesselInfo.VesselType);

                node.AppendChild(childNode);

                if (node.SelectSingleNode(XML_CAMERARESOLUTION) == null)
                {
                    node.AppendChild(xmldoc.CreateElement(XML_CAMERARESOLUTION));
                }

                childNode = node.SelectSingleNode(XML_CAMERARESOLUTION);

                // Attributes follow the same find-or-create pattern as elements; indexing
                // Attributes by a name that is not present yields null.
                if (childNode.Attributes[XML_WIDTH] == null)
                {
                    childNode.Attributes.Append(xmldoc.CreateAttribute(XML_WIDTH));
                }

                // The camera resolution comes from CAMERA.CameraResolution, not from the
                // arguments, so it records whatever that value holds at the time of the call.
                childNode.Attributes[XML_WIDTH].Value = string.Format("{0}", CAMERA.CameraResolution.Width);

                if (childNode.Attributes[XML_HEIGHT] == null)
                {
                    childNode.Attributes.Append(xmldoc.CreateAttribute(XML_HEIGHT));
                }

                childNode.Attributes[XML_HEIGHT].Value = string.Format("{0}", CAMERA.CameraResolution.Height);

                node.AppendChild(childNode);

                if (node.SelectSingleNode(XML_VIEWRESOLUTION) == null)
                {
                    node.AppendChild(xmldoc.CreateElement(XML_VIEWRESOLUTION));
                }

                childNode = node.SelectSingleNode(XML_VIEWRESOLUTION);

                if (childNode.Attributes[XML_WIDTH] == null)
                {
                    childNode.Attributes.Append(xmldoc.CreateAttribute(XML_WIDTH));
                }

                // The view resolution comes from the magnification argument; LoadMapInfo reads
                // these two attributes back with TryParse.
                childNode.Attributes[XML_WIDTH].Value = string.Format("{0}", magnification.ViewResolution.Width);

                if (childNode.Attributes[XML_HEIGHT] == null)
                {
                    childNode.Attributes.Append(xmldoc.CreateAttribute(XML_HEIGHT));
                }

                childNode.Attributes[XML_HEIGHT].Value = string.Format("{0}", magnification.ViewResolution.Height);

                node.AppendChild(childNode);

                if (node.SelectSingleNode(XML_STAGELOADPOINT) == null)
                {
                    node.AppendChild(xmldoc.CreateElement(XML_STAGELOADPOINT));
                }

                childNode = node.SelectSingleNode(XML_STAGELOADPOINT);

                if (childNode.Attributes["X"] == null)
                {
                    childNode.Attributes.Append(xmldoc.CreateAttribute("X"));
                }

                // The vessel's load point is stored under XML_STAGELOADPOINT as X and Y attributes
                // in decimal text.
                childNode.Attributes["X"].Value = string.Format("{0}", dishinfo.m_VesselInfo.LoadPoint.X);

                if (childNode.Attributes["Y"] == null)
                {
                    childNode.Attributes.Append(xmldoc.CreateAttribute("Y"));
                }

                childNode.Attributes["Y"].Value = string.Format("{0}", dishinfo.m_VesselInfo.LoadPoint.Y);

                node.AppendChild(childNode);

                if (node.SelectSingleNode(XML_WELLDISTANCE) == null)
                {
                    node.AppendChild(xmldoc.CreateElement(XML_WELLDISTANCE));
                }

                childNode = node.SelectSingleNode(XML_WELLDISTANCE);

                // Only DistanceX of the vessel is written here; no Y distance is stored under
                // XML_WELLDISTANCE.
                childNode.InnerText = string.Format("{0}", dishinfo.m_VesselInfo.DistanceX);

                node.AppendChild(childNode);

                if (node.SelectSingleNode(XML_WELLINFO) == null)
                {
                    node.AppendChild(xmldoc.CreateElement(XML_WELLINFO));
                }

                childNode = node.SelectSingleNode(XML_WELLINFO);

                if (childNode.Attributes["X"] == null)
                {
                    childNode.Attributes.Append(xmldoc.CreateAttribute("X"));
                }

                if (childNode.Attributes["Y"] == null)
                {
                    childNode.Attributes.Append(xmldoc.CreateAttribute("Y"));
                }

                // The grid size is kept as attributes on XML_WELLINFO: X holds the column count nX
                // and Y holds the row count nY.
                childNode.Attributes["X"].Value = string.Format("{0}", dishinfo.m_VesselInfo.nX);
                childNode.Attributes["Y"].Value = string.Format("{0}", dishinfo.m_VesselInfo.nY);

                // Rows are the outer loop and columns the inner loop, so wells are created row by
                // row, A01, A02, and so on.
                for (int nY = 0; nY < dishinfo.m_VesselInfo.nY; nY++ )
                {
                    for (int nX = 0; nX < dishinfo.m_VesselInfo.nX; nX++ )
                    {
                        // The well name is a row letter followed by a two-digit, 1-based column
                        // number. For example, nY = 1 and nX = 2 give 'A' + 1 = 'B' and 2 + 1 = 3,
                        // so the name is "B03". Past 26 rows the character moves beyond 'Z'.
                        string index = Convert.ToChar('A' + nY).ToString() + string.Format("{0:00}", nX + 1);

                        if (childNode.SelectSingleNode(index) == null)
                        {
                            childNode.AppendChild(xmldoc.CreateElement(index));
                        }

                        childNode2 = childNode.SelectSingleNode(index);

                        // Four channel flags, channels 0 to 3, are set on each well. A flag is
                        // added as XML_FALSE only when its attribute is missing, so running this
                        // again keeps channel settings already stored for existing wells.
                        for (int nC = 0; nC <= 3; nC++ )
                        {
                            if (childNode2.Attributes[ClassFunctions.GetChannelXmlString((Global.CHANNEL)nC)] == null)
                            {
                                childNode2.Attributes.Append(xmldoc.CreateAttribute(ClassFunctions.GetChannelXmlString((Global.CHANNEL)nC)));
                                childNode2.Attributes[ClassFunctions.GetChannelXmlString((Global.CHANNEL)nC)].Value = XML_FALSE;
                            }
                        }

                        // This re-append moves the well element to the end of XML_WELLINFO, so the
                        // element order follows the most recent pass of this loop.
                        childNode.AppendChild(childNode2);
                    }
                }

	            // Moves XML_WELLINFO to the end of XML_MAPINFO, after the other map settings
	            // written above.
	            node.AppendChild(childNode);

            }

            xmldoc.Save(XmlPath);
        }

        /// <summary>
        /// Reads only the lens and vessel type from XML_MAPINFO into mapinfo. It returns false only
        /// when XML_MAPINFO exists but has no XML_MAGNIFICATION. When the root is absent it returns
        /// true and leaves mapinfo unchanged.
        /// </summary>
        public bool LoadMapBasicInfo(ref MAPINFO mapinfo)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(XmlPath);

            XmlNode node = null;
            XmlNode childNode = null;

            node = xmldoc.SelectSingleNode(XML_MAPINFO);

            if (node != null)
            {
                if (node.SelectSingleNode(XML_MAGNIFICATION) == null)
                {
                    return false;
                }

                childNode = node.SelectSingleNode(XML_MAGNIFICATION);

                // Lens text that matches none of the three constants leaves mapinfo.Magnification
                // at the value the caller passed in.
                if (childNode.InnerText == XML_LENS_X4)
                {
                    mapinfo.Magnification = Global.MAGNIFICATION.X4;
                }
                else if (childNode.InnerText == XML_LENS_X10)
                {
                    mapinfo.Magnification = Global.MAGNIFICATION.X10;
                }
                else if (childNode.InnerText == XML_LENS_X20)
                {
                    mapinfo.Magnification = Global.MAGNIFICATION.X20;
                }

                // An empty XML_VESSELTYPE is appended to the in-memory document only, because this
                // method never calls Save. The lookup that follows then always finds a node.
                if (node.SelectSingleNode(XML_VESSELTYPE) == null)
                {
                    node.AppendChild(xmldoc.CreateElement(XML_VESSELTYPE));
                }

                childNode = node.SelectSingleNode(XML_VESSELTYPE);
                // The stored text is mapped back with GetVesselTypeByString, the counterpart of
                // GetVesselStringByType used by SetMapInfo.
                mapinfo.VesselType = GetVesselTypeByString(childNode.InnerText);

            }

            return true;
        }

        /// <summary>
        /// Fills mapinfo with the map-wide lens, vessel type and view resolution, then with the
        /// scan details of the one well named WellIndex. The map-wide fields are optional, but
        /// every per-well piece is required: a missing element or attribute returns false. Any
        /// exception, such as a bad integer or a missing channel attribute, is caught and also
        /// gives false. Fields read before a failure stay written into mapinfo.
        /// </summary>
        public bool LoadMapInfo(ref MAPINFO mapinfo, string WellIndex)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(XmlPath);

            XmlNode node = null;
            XmlNode childNode = null;
            XmlNode childNode2 = null;
            XmlNode childNode3 = null;
            XmlNode childNode4 = null;

            try
            {
                node = xmldoc.SelectSingleNode(XML_MAPINFO);

                // Without XML_MAPINFO there is nothing to read, and mapinfo is left untouched.
                if (node == null)
                {
                    return false;
                }

                if (node.SelectSingleNode(XML_MAGNIFICATION) != null)
                {
                    childNode = node.SelectSingleNode(XML_MAGNIFICATION);

                    if (childNode != null)
                    {
                        if (childNode.InnerText == XML_LENS_X4)
                        {
                            mapinfo.Magnification = Global.MAGNIFICATION.X4;
                        }
                        else if (childNode.InnerText == XML_LENS_X10)
                        {
                            mapinfo.Magnification = Global.MAGNIFICATION.X10;
                        }
                        else if (childNode.InnerText == XML_LENS_X20)
                        {
                            mapinfo.Magnification = Global.MAGNIFICATION.X20;
                        }
                    }

                }

                if (node.SelectSingleNode(XML_VESSELTYPE) != null)
                {
                    childNode = node.SelectSingleNode(XML_VESSELTYPE);

                    if (childNode != null)
                    {
                        mapinfo.VesselType = GetVesselTypeByString(childNode.InnerText);
                    }
                }

                if (node.SelectSingleNode(XML_VIEWRESOLUTION) != null)
                {
                    childNode = node.SelectSingleNode(XML_VIEWRESOLUTION);

                    if (childNode != null)
                    {
                        int nWidth = 0;
                        int nHeight = 0;

                        // TryParse sets its output to 0 when parsing fails, so a missing or
                        // non-numeric width or height becomes 0 instead of failing the load. For
                        // example, width "640" with no height gives Size(640, 0).
                        if (childNode.Attributes[XML_WIDTH] != null)
                        {
                            int.TryParse(childNode.Attributes[XML_WIDTH].Value, out nWidth);
                        }

                        if (childNode.Attributes[XML_HEIGHT] != null)
                        {
                            int.TryParse(childNode.Attributes[XML_HEIGHT].Value, out nHeight);
                        }

                        mapinfo.ViewResolution = new Size(nWidth, nHeight);
                    }
                }

                childNode2 = node.SelectSingleNode(XML_STAGELOADPOINT);

                // If XML_WELLINFO is missing, an empty one is appended in memory. It has no
                // children, so the WellIndex lookup below finds nothing and the method returns
                // false.
                if (node.SelectSingleNode(XML_WELLINFO) == null)
                {
                    node.AppendChild(xmldoc.CreateElement(XML_WELLINFO));
                }

                childNode = node.SelectSingleNode(XML_WELLINFO);

                // WellIndex is used as a relative XPath step, so it must be a plain element name
                // such as the "B03" form that SetMapInfo creates.
                childNode2 = childNode.SelectSingleNode(WellIndex);

                if (childNode2 == null)
                {
                    return false;
                }

                for (int ch = 0; ch < 4; ch++)
                {
                    // A channel is on only when its attribute text equals XML_TRUE exactly; any
                    // other text means off. If one of the four attributes is missing, the Value
                    // access throws, and the catch below turns that into false.
                    mapinfo.Channel[ch] = childNode2.Attributes[ClassFunctions.GetChannelXmlString((Global.CHANNEL)ch)].Value == XML_TRUE ? true : false;
                }

                childNode3 = childNode2.SelectSingleNode(XML_MAPLOADPOINT);

                if (childNode3 == null)
                {
                    return false;
                }

                if (childNode3.Attributes["X"] == null)
                {
                    return false;
                }

                // int.Parse throws on empty or non-numeric text, and the surrounding catch turns
                // that into a false result, unlike the TryParse used for the view resolution.
                mapinfo.MapLoadPoint.X = int.Parse(childNode3.Attributes["X"].Value);

                if (childNode3.Attributes["Y"] == null)
                {
                    return false;
                }

                mapinfo.MapLoadPoint.Y = int.Parse(childNode3.Attributes["Y"].Value);

                childNode3 = childNode2.SelectSingleNode(XML_MAPRESOLUTION);

                if (childNode3 == null)
                {
                    return false;
                }

                if (childNode3.Attributes[XML_WIDTH] == null)
                {
                    return false;
                }

                mapinfo.MapResolution.Width = int.Parse(childNode3.Attributes[XML_WIDTH].Value);

                if (childNode3.Attributes[XML_HEIGHT] == null)
                {
                    return false;
                }

                mapinfo.MapResolution.Height = int.Parse(childNode3.Attributes[XML_HEIGHT].Value);

                childNode3 = childNode2.SelectSingleNode(XML_SUBMAPRESOLUTION);

                if (childNode3 == null)
                {
                    return false;
                }

                if (childNode3.Attributes[XML_WIDTH] == null)
                {
                    return false;
                }

                mapinfo.SubMapResolution.Width = int.Parse(childNode3.Attributes[XML_WIDTH].Value);

                if (childNode3.Attributes[XML_HEIGHT] == null)
                {
                    return false;
                }

                mapinfo.SubMapResolution.Height = int.Parse(childNode3.Attributes[XML_HEIGHT].Value);

                childNode3 = childNode2.SelectSingleNode(XML_NSCANX);

                // An older layout stores one square scan count under XML_NSCAN. In that case it is
                // copied to both X and Y instead of reading separate X and Y elements.
                if (childNode3 == null)
                {
                    childNode3 = childNode2.SelectSingleNode(XML_NSCAN);

                    if (childNode3 == null)
                    {
                        return false;
                    }
                    // The one stored count is used for both axes: for example, text "5" gives
                    // ScanRangeX = ScanRangeY = 5.
                    mapinfo.ScanRangeY = mapinfo.ScanRangeX = int.Parse(childNode3.InnerText);
                }
                else
                {
                    mapinfo.ScanRangeX = int.Parse(childNode3.InnerText);

                    childNode3 = childNode2.SelectSingleNode(XML_NSCANY);

                    if (childNode3 == null)
                    {
                        return false;
                    }

                    mapinfo.ScanRangeY = int.Parse(childNode3.InnerText);
                }

                // XML_DIVIDE is required; its inner text must parse as an integer.
                childNode3 = childNode2.SelectSingleNode(XML_DIVIDE);

                if (childNode3 == null)
                {
                    return false;
                }

                mapinfo.Divide = int.Parse(childNode3.InnerText);

                childNode3 = childNode2.SelectSingleNode(XML_MAPCOMPLETEPOINT);

                if (childNode3 == null)
                {
                    return false;
                }

                if (childNode3.Attributes[XML_NUMBER] == null)
                {
                    return false;
                }

                // XML_NUMBER holds the point count, and only that many point elements are read.
                // Extra point elements left in the file beyond the count are ignored.
                int nComplete = int.Parse(childNode3.Attributes[XML_NUMBER].Value);

                // The list is cleared before reading. If a point fails partway through, the list
                // keeps the points read so far and the method returns false.
                mapinfo.CompletePoint.Clear();

                for (int nP = 0; nP < nComplete; nP++)
                {
                    // Point elements are named XML_POINT followed by a 1-based index: nP = 0 reads
                    // XML_POINT + "1", and nP = 2 reads XML_POINT + "3".
                    string strTmp = XML_POINT + string.Format("{0}", nP + 1);

                    childNode4 = childNode3.SelectSingleNode(strTmp);

                    if (childNode4 == null)
                    {
                        return false;
                    }

                    PLATEPOINT p = new PLATEPOINT();

                    if (childNode4.Attributes["X"] == null)
                    {
                        return false;
                    }

                    p.X = int.Parse(childNode4.Attributes["X"].Value);

                    if (childNode4.Attributes["Y"] == null)
                    {
                        return false;
                    }

                    p.Y = int.Parse(childNode4.Attributes["Y"].Value);

                    if (childNode4.Attributes["Z"] == null)
                    {
                        return false;
                    }

                    p.Z = int.Parse(childNode4.Attributes["Z"].Value);

                    mapinfo.CompletePoint.Add(p);
                }
            }
            catch
            {
                // Any exception from parsing or from a missing attribute ends the load here with
                // false. mapinfo may already hold some updated fields and a partly filled
                // CompletePoint list.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes one well's scan data under XML_MAPINFO/XML_WELLINFO/WellIndex, in the layout that
        /// LoadMapInfo reads: the four channel flags, the map load point, the map and sub-map
        /// resolutions, the X and Y scan counts, the divide value and the list of completed points.
        /// Elements are created as needed and overwritten when present.
        /// </summary>
        public void AddMapInfo(MAPINFO mapinfo)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(XmlPath);

            XmlNode node = null;
            XmlNode childNode = null;
            XmlNode childNode2 = null;
            XmlNode childNode3 = null;
            XmlNode childNode4 = null;

            node = xmldoc.SelectSingleNode(XML_MAPINFO);

            if (node != null)
            {
                if (node.SelectSingleNode(XML_WELLINFO) == null)
                {
                    node.AppendChild(xmldoc.CreateElement(XML_WELLINFO));
                }

                childNode = node.SelectSingleNode(XML_WELLINFO);

                // WellIndex serves both as an XPath step in SelectSingleNode and as the name
                // passed to CreateElement, so it has to be a valid XML element name.
                if (childNode.SelectSingleNode(mapinfo.WellIndex) == null)
                {
                    childNode.AppendChild(xmldoc.CreateElement(mapinfo.WellIndex));
                }

                childNode2 = childNode.SelectSingleNode(mapinfo.WellIndex);

                for (int ch = 0; ch < 4; ch++ )
                {
                    if (childNode2.Attributes[ClassFunctions.GetChannelXmlString((Global.CHANNEL)ch)] == null)
                    {
                        childNode2.Attributes.Append(xmldoc.CreateAttribute(ClassFunctions.GetChannelXmlString((Global.CHANNEL)ch)));
                    }

                    // Unlike SetMapInfo, which only adds missing flags, this overwrites all four
                    // channel flags on every call from mapinfo.Channel[0] to mapinfo.Channel[3].
                    childNode2.Attributes[ClassFunctions.GetChannelXmlString((Global.CHANNEL)ch)].Value = mapinfo.Channel[ch] ? XML_TRUE : XML_FALSE;
                }

                if (childNode2.SelectSingleNode(XML_MAPLOADPOINT) == null)
                {
                    childNode2.AppendChild(xmldoc.CreateElement(XML_MAPLOADPOINT));
                }

                childNode3 = childNode2.SelectSingleNode(XML_MAPLOADPOINT);

                if (childNode3.Attributes["X"] == null)
                {
                    childNode3.Attributes.Append(xmldoc.CreateAttribute("X"));
                }

                childNode3.Attributes["X"].Value = string.Format("{0}", mapinfo.MapLoadPoint.X);

                if (childNode3.Attributes["Y"] == null)
                {
                    childNode3.Attributes.Append(xmldoc.CreateAttribute("Y"));
                }

                childNode3.Attributes["Y"].Value = string.Format("{0}", mapinfo.MapLoadPoint.Y);

                // Re-appending moves XML_MAPLOADPOINT to the end of the well element. Each block
                // below does the same, so after the call the children sit in the order they are
                // written here.
                childNode2.AppendChild(childNode3);

                if (childNode2.SelectSingleNode(XML_MAPRESOLUTION) == null)
                {
                    childNode2.AppendChild(xmldoc.CreateElement(XML_MAPRESOLUTION));
                }

                childNode3 = childNode2.SelectSingleNode(XML_MAPRESOLUTION);

                if (childNode3.Attributes[XML_WIDTH] == null)
                {
                    childNode3.Attributes.Append(xmldoc.CreateAttribute(XML_WIDTH));
                }

                childNode3.Attributes[XML_WIDTH].Value = string.Format("{0}", mapinfo.MapResolution.Width);

                if (childNode3.Attributes[XML_HEIGHT] == null)
                {
                    childNode3.Attributes.Append(xmldoc.CreateAttribute(XML_HEIGHT));
                }

                childNode3.Attributes[XML_HEIGHT].Value = string.Format("{0}", mapinfo.MapResolution.Height);

                childNode2.AppendChild(childNode3);

                if (childNode2.SelectSingleNode(XML_SUBMAPRESOLUTION) == null)
                {
                    childNode2.AppendChild(xmldoc.CreateElement(XML_SUBMAPRESOLUTION));
                }

                childNode3 = childNode2.SelectSingleNode(XML_SUBMAPRESOLUTION);

                if (childNode3.Attributes[XML_WIDTH] == null)
                {
                    childNode3.Attributes.Append(xmldoc.CreateAttribute(XML_WIDTH));
                }

                childNode3.Attributes[XML_WIDTH].Value = string.Format("{0}", mapinfo.SubMapResolution.Width);

                if (childNode3.Attributes[XML_HEIGHT] == null)
                {
                    childNode3.Attributes.Append(xmldoc.CreateAttribute(XML_HEIGHT));
                }

                childNode3.Attributes[XML_HEIGHT].Value = string.Format("{0}", mapinfo.SubMapResolution.Height);

                childNode2.AppendChild(childNode3);

                // The X and Y scan counts are always written as the separate XML_NSCANX and
                // XML_NSCANY elements. The single XML_NSCAN form that LoadMapInfo also accepts is
                // never written here.
                if (childNode2.SelectSingleNode(XML_NSCANX) == null)
                {
                    childNode2.AppendChild(xmldoc.CreateElement(XML_NSCANX));
                }

                childNode3 = childNode2.SelectSingleNode(XML_NSCANX);

                childNode3.InnerText = string.Format("{0}", mapinfo.ScanRangeX);

                childNode2.AppendChild(childNode3);

                if (childNode2.SelectSingleNode(XML_NSCANY) == null)
                {
                    childNode2.AppendChild(xmldoc.CreateElement(XML_NSCANY));
                }

                childNode3 = childNode2.SelectSingleNode(XML_NSCANY);

                childNode3.InnerText = string.Format("{0}", mapinfo.ScanRangeY);

                childNode2.AppendChild(childNode3);

                if (childNode2.SelectSingleNode(XML_DIVIDE) == null)
                {
                    childNode2.AppendChild(xmldoc.CreateElement(XML_DIVIDE));
                }

                childNode3 = childNode2.SelectSingleNode(XML_DIVIDE);

                childNode3.InnerText = string.Format("{0}", mapinfo.Divide);

                childNode2.AppendChild(childNode3);

                if (childNode2.SelectSingleNode(XML_MAPCOMPLETEPOINT) == null)
                {
                    childNode2.AppendChild(xmldoc.CreateElement(XML_MAPCOMPLETEPOINT));
                }

                childNode3 = childNode2.SelectSingleNode(XML_MAPCOMPLETEPOINT);

                if (childNode3.Attributes[XML_NUMBER] == null)
                {
                    childNode3.Attributes.Append(xmldoc.CreateAttribute(XML_NUMBER));
                }

                // The count attribute is what LoadMapInfo relies on. Point elements from an
                // earlier, longer list are not removed: with 5 stored points and a new list of 3,
                // the file keeps XML_POINT4 and XML_POINT5, but XML_NUMBER becomes 3, so only the
                // first three are read back.
                childNode3.Attributes[XML_NUMBER].Value = string.Format("{0}", mapinfo.CompletePoint.Count);

                for (int nP = 0; nP < mapinfo.CompletePoint.Count; nP++ )
                {
                    // Uses the same 1-based naming as LoadMapInfo, so the element written for list
                    // index nP is the one read back for that index.
                    string strTmp = XML_POINT + string.Format("{0}", nP + 1);

                    if (childNode3.SelectSingleNode(strTmp) == null)
                    {
                        childNode3.AppendChild(xmldoc.CreateElement(strTmp));
                    }

                    childNode4 = childNode3.SelectSingleNode(strTmp);

                    if (childNode4.Attributes["X"] == null)
                    {
                        childNode4.Attributes.Append(xmldoc.CreateAttribute("X"));
                    }

                    childNode4.Attributes["X"].Value = string.Format("{0}", mapinfo.CompletePoint[nP].X);

                    if (childNode4.Attributes["Y"] == null)
                    {
                        childNode4.Attributes.Append(xmldoc.CreateAttribute("Y"));
                    }

                    childNode4.Attributes["Y"].Value = string.Format("{0}", mapinfo.CompletePoint[nP].Y);

                    if (childNode4.Attributes["Z"] == null)
                    {
                        childNode4.Attributes.Append(xmldoc.CreateAttribute("Z"));
                    }

                    childNode4.Attributes["Z"].Value = string.Format("{0}", mapinfo.CompletePoint[nP].Z);

                    // Moves each point to the end in loop order, so the points end up in list
                    // order after any stale points left from an earlier, longer list.
                    childNode3.AppendChild(childNode4);
                }

                childNode2.AppendChild(childNode3);

                // These last appends move the well element, XML_WELLINFO and its contents to the
                // end of their parents without duplicating them.
                childNode.AppendChild(childNode2);

                node.AppendChild(childNode);

            }

            xmldoc.Save(XmlPath);
        }

        /// <summary>
        /// Writes the plate geometry for each vendor under XML_PLATEINFO/XML_PLATEVENDERINFO. The
        /// count is stored as the XML_NUMBER attribute, and each vendor gets its own numbered child
        /// element holding one element per vessel type. Vendors and plate types are only added or
        /// overwritten, never removed.
        /// </summary>
        public void AddPlateInfo(List<PLATEINFO>PlateInfos)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(XmlPath);

            XmlNode node = null;
            XmlNode childNode = null;
            XmlNode childNode2 = null;
            XmlNode childNode3 = null;

            node = xmldoc.SelectSingleNode(XML_PLATEINFO);

            if (node != null)
            {
                if (node.SelectSingleNode(XML_PLATEVENDERINFO) == null)
                {
                    node.AppendChild(xmldoc.CreateElement(XML_PLATEVENDERINFO));
                }

                childNode = node.SelectSingleNode(XML_PLATEVENDERINFO);

                if (childNode.Attributes[XML_NUMBER] == null)
                {
                    childNode.Attributes.Append(xmldoc.CreateAttribute(XML_NUMBER));
                }

                // For example, a list of 2 vendors sets XML_NUMBER to "2". Numbered vendor
                // elements left from an earlier, longer list stay in the file.
                childNode.Attributes[XML_NUMBER].Value = string.Format("{0}", PlateInfos.Count);

                for( int nVender = 0; nVender < PlateInfos.Count; nVender++ )
                {
                    // Vendor elements are numbered from 1 and nest inside an element with the same
                    // base name: the first vendor is XML_PLATEVENDERINFO + "1", inside
                    // XML_PLATEVENDERINFO.
                    string strTmp = XML_PLATEVENDERINFO + string.Format("{0}", nVender + 1);

                    if (childNode.SelectSingleNode(strTmp) == null)
                    {
                        childNode.AppendChild(xmldoc.CreateElement(strTmp));
                    }

                    childNode2 = childNode.SelectSingleNode(strTmp);

                    PLATEINFO info = PlateInfos[nVender];

                    if (childNode2.Attributes[XML_NAME] == null)
                    {
                        childNode2.Attributes.Append(xmldoc.CreateAttribute(XML_NAME));
                    }

                    // The vendor name is kept as the XML_NAME attribute, so vendors are matched by
                    // position, not by name. Reordering the list rewrites names onto different
                    // numbered elements.
                    childNode2.Attributes[XML_NAME].Value = info.Vender;

                    // Each plate type is keyed by its vessel-type string. Two plates with the same
                    // vessel type write to the same element, and the last one wins.
                    foreach(var nType in info.Plate   )
                    {
                        string strType = GetVesselStringByType(nType.VesselType);

                        if( childNode2.SelectSingleNode( strType ) == null )
                        {
                            childNode2.AppendChild( xmldoc.CreateElement( strType ));
                        }

                        childNode3 = childNode2.SelectSingleNode(strType);

                        if (childNode3.Attributes[XML_COLUMNOFFSET] == null)
                        {
                            childNode3.Attributes.Append(xmldoc.CreateAttribute(XML_COLUMNOFFSET));
                        }
                        // Column offset takes m_OffSet.X and row offset takes m_OffSet.Y.
                        childNode3.Attributes[XML_COLUMNOFFSET].Value = string.Format("{0}", nType.m_OffSet.X);

                        if (childNode3.Attributes[XML_ROWOFFSET] == null)
                        {
                            childNode3.Attributes.Append(xmldoc.CreateAttribute(XML_ROWOFFSET));
                        }
                        childNode3.Attributes[XML_ROWOFFSET].Value = string.Format("{0}", nType.m_OffSet.Y);

                        if (childNode3.Attributes[XML_SPACINGX] == null)
                        {
                            childNode3.Attributes.Append(xmldoc.CreateAttribute(XML_SPACINGX));
                        }
                        // Spacing is stored with its fraction, like the radius values.
                        childNode3.Attributes[XML_SPACINGX].Value = string.Format("{0}", nType.m_SpacingX);

                        if (childNode3.Attributes[XML_SPACINGY] == null)
                        {
                            childNode3.Attributes.Append(xmldoc.CreateAttribute(XML_SPACINGY));
                        }
                        childNode3.Attributes[XML_SPACINGY].Value = string.Format("{0}", nType.m_SpacingY);

                        if (childNode3.Attributes[XML_UPRADIUSX] == null)
                        {
                            childNode3.Attributes.Append(xmldoc.CreateAttribute(XML_UPRADIUSX));
                        }
                        // The upper radius fields go to the XML_UPRADIUS attributes, and m_RadiusX
                        // and m_RadiusY go to the XML_BOTTOMRADIUS attributes.
                        childNode3.Attributes[XML_UPRADIUSX].Value = string.Format("{0}", nType.m_UpRadiusX);

                        if (childNode3.Attributes[XML_BOTTOMRADIUSX] == null)
                        {
                            childNode3.Attributes.Append(xmldoc.CreateAttribute(XML_BOTTOMRADIUSX));
                        }
                        childNode3.Attributes[XML_BOTTOMRADIUSX].Value = string.Format("{0}", nType.m_RadiusX);

                        if (childNode3.Attributes[XML_UPRADIUSY] == null)
                        {
                            childNode3.Attributes.Append(xmldoc.CreateAttribute(XML_UPRADIUSY));
                        }
                        childNode3.Attributes[XML_UPRADIUSY].Value = string.Format("{0}", nType.m_UpRadiusY);

                        if (childNode3.Attributes[XML_BOTTOMRADIUSY] == null)
                        {
                            childNode3.Attributes.Append(xmldoc.CreateAttribute(XML_BOTTOMRADIUSY));
                        }
                        childNode3.Attributes[XML_BOTTOMRADIUSY].Value = string.Format("{0}", nType.m_RadiusY);

                        // Moves the plate-type element to the end of its vendor element.
                        childNode2.AppendChild(childNode3);
                    }

                    childNode.AppendChild(childNode2);
                }

                node.AppendChild(childNode);
            }

            xmldoc.Save(XmlPath);
        }

        /// <summary>
        /// Stores a stage distance per lens under XML_SYSTEMINFO/XML_SYSTEM/XML_STAGE. One scale
        /// element is kept per magnification, with distance.Width written as attribute X and
        /// distance.Height as attribute Y.
        /// </summary>
        public void SetDistanceInfo(Size distance, Global.MAGNIFICATION magnification)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(XmlPath);

            System.Xml.XmlNode node = null;
            System.Xml.XmlNode childNode = null;
            System.Xml.XmlNode childNode2 = null;
            System.Xml.XmlNode childNode3 = null;

            node = xmldoc.SelectSingleNode(XML_SYSTEMINFO);

            if (node != null)
            {
                if (node.SelectSingleNode(XML_SYSTEM) == null)
                {
                    node.AppendChild(xmldoc.CreateElement(XML_SYSTEM));
                }

                childNode = node.SelectSingleNode(XML_SYSTEM);

                if (childNode.SelectSingleNode(XML_STAGE) == null)
                {
                    childNode.AppendChild(xmldoc.CreateElement(XML_STAGE));
                }

                childNode2 = childNode.SelectSingleNode(XML_STAGE);

                // The magnification picks the scale element: X4 uses XML_SCALEX04, X10 uses
                // XML_SCALEX10 and X20 uses XML_SCALEX20. For example, Size(150, 200) at X10 sets
                // X = "150" and Y = "200" on XML_SCALEX10 and leaves the other two elements
                // unchanged.
                if (magnification == Global.MAGNIFICATION.X4)
                {
                    if (childNode2.SelectSingleNode(XML_SCALEX04) == null)
                    {
                        childNode2.AppendChild(xmldoc.CreateElement(XML_SCALEX04));
                    }

                    childNode3 = childNode2.SelectSingleNode(XML_SCALEX04);
                }
                else if (magnification == Global.MAGNIFICATION.X10)
                {
                    if (childNode2.SelectSingleNode(XML_SCALEX10) == null)
                    {
                        childNode2.AppendChild(xmldoc.CreateElement(XML_SCALEX10));
                    }

                    childNode3 = childNode2.SelectSingleNode(XML_SCALEX10);
                }
                else if (magnification == Global.MAGNIFICATION.X20)
                {
                    if (childNode2.SelectSingleNode(XML_SCALEX20) == null)
                    {
                        childNode2.AppendChild(xmldoc.CreateElement(XML_SCALEX20));
                    }

                    childNode3 = childNode2.SelectSingleNode(XML_SCALEX20);
                }

                // childNode3 stays null when the magnification is none of the three handled
                // values, and then no attribute is written.
                if (childNode3 != null)
                {
                    if (childNode3.Attributes["X"] == null)
                    {
                        childNode3.Attributes.Append(xmldoc.CreateAttribute("X"));
                    }
                    childNode3.Attributes["X"].Value = string.Format("{0}", distance.Width);

                    if (childNode3.Attributes["Y"] == null)
                    {
                        childNode3.Attributes.Append(xmldoc.CreateAttribute("Y"));
                    }
                    childNode3.Attributes["Y"].Value = string.Format("{0}", distance.Height);
                }

                // For a handled magnification, this moves the scale element to the end of
                // XML_STAGE, and the next two lines move XML_STAGE and XML_SYSTEM to the ends of
                // their parents.
                childNode2.AppendChild(childNode3);

                childNode.AppendChild(childNode2);

                node.AppendChild(childNode);
            }

            xmldoc.Save(XmlPath);
        }

    }
}

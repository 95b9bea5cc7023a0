/*
 * Writes a project's acquisition settings into an existing XML file and can later update its cycle
 * count. SetProjectInfo loads the file at XmlPath and appends one section after another under the
 * root element: project, camera, plate, mode, stage, well map, channels, time-lapse, scan,
 * confluence and movie recording. It then saves the file back to the same path. SetProjectCycle
 * reloads that file, rewrites only the cycle value inside the project section, and saves again.
 * Both methods reuse XmlPath and the XML_* name constants, so SetProjectInfo must have written the
 * project section before SetProjectCycle has anything to update.
 */
namespace JuLIStage
{
    public partial class ClassXml
    {
        #region Methods
        /// <summary>
        /// Builds every section from the four arguments and appends each one to the document root.
        /// Nothing already in the file is removed, so the new sections follow any children the root
        /// holds. The nested well-grid loops scan the whole point list once per well, so the work
        /// is wells times points.
        /// </summary>
        public void SetProjectInfo(PROJECTINFO projecteinfo, PREVIEWMODEINFO cameraSetInfo, VESSELINFO dishinfo, System.Collections.Generic.List<PLATEPOINT> pointinfo)
        {
            System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
            // Load needs an existing, well-formed file at XmlPath; any load exception leaves this
            // method before anything is written.
            xmldoc.Load(XmlPath);
            // Every section below is appended to the root element, so its order in the file
            // follows the order of these regions.
            System.Xml.XmlNode headinfo = xmldoc.DocumentElement;
            System.Xml.XmlElement eleItem = null;
            System.Xml.XmlElement eleChannel = null;
            System.Xml.XmlElement eleWell = null;
            System.Xml.XmlElement elePoint = null;

            // The directory object supplies only the project's name, full path and creation time;
            // FullName resolves a relative path against the current directory.
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(projecteinfo.m_ProjectPath);

            #region ProjectInfo
            eleItem = xmldoc.CreateElement(XML_PROJECT);
            eleItem.AppendChild(CreateNode(xmldoc, XML_NAME, di.Name));
            eleItem.AppendChild(CreateNode(xmldoc, XML_PATH, di.FullName));
            // The creation time is written in a fixed 24-hour year-month-day form, so readers can
            // parse it regardless of locale.
            eleItem.AppendChild(CreateNode(xmldoc, XML_TIME, di.CreationTime.ToString("yyyy-MM-dd HH:mm:ss")));
            // string.Format without a format provider uses the current culture, so any fractional
            // value written this way carries that culture's decimal separator.
            eleItem.AppendChild(CreateNode(xmldoc, XML_IMAGEWIDTH, string.Format("{0}", projecteinfo.m_ImageResolution.Width)));
            eleItem.AppendChild(CreateNode(xmldoc, XML_IMAGEHEIGHT, string.Format("{0}", projecteinfo.m_ImageResolution.Height)));
            eleItem.AppendChild(CreateNode(xmldoc, XML_VIEWWIDTH, string.Format("{0}", projecteinfo.m_MagnificationInfo.ViewResolution.Width)));
            eleItem.AppendChild(CreateNode(xmldoc, XML_VIEWHEIGHT, string.Format("{0}", projecteinfo.m_MagnificationInfo.ViewResolution.Height)));
            eleItem.AppendChild(CreateNode(xmldoc, XML_IMAGEFORMAT, Global.IMAGEFORMATSTRING.GetImageFormatInformationString(projecteinfo.m_ImageFormat)));
            eleItem.AppendChild(CreateNode(xmldoc, XML_CYCLE, string.Format("{0}", projecteinfo.m_Cycle)));

            headinfo.AppendChild(eleItem);
            #endregion
            #region CameraSet
            eleItem = xmldoc.CreateElement(XML_CAMERASET);
            // The loop steps through the integer values from PHASECONTRAST to BLUE, so every enum
            // value in that range gets an element, and the range must stay contiguous.
            for (int index = (int)Global.CHANNEL.PHASECONTRAST; index <= (int)Global.CHANNEL.BLUE; ++index)
            {
                CAMERASETVALUE cameraInfo = cameraSetInfo.CameraValue((Global.CHANNEL)index);

                // Each channel becomes its own child element, named by the channel's XML string,
                // and its camera values are stored as attributes.
                eleChannel = xmldoc.CreateElement(ClassFunctions.GetChannelXmlString((Global.CHANNEL)index));
                eleChannel.SetAttribute(XML_EXPOSURE, string.Format("{0}", cameraInfo.EXPOSURE));
                // The camera GAIN value is stored under the brightness attribute name.
                eleChannel.SetAttribute(XML_BRIGHTNESS, string.Format("{0}", cameraInfo.GAIN));
                eleChannel.SetAttribute(XML_LEDPOWER, string.Format("{0}", cameraInfo.LEDPOWER));
                eleChannel.SetAttribute(XML_DPHASE, string.Format("{0}", cameraInfo.DPHASE));
                eleItem.AppendChild(eleChannel);
            }
            headinfo.AppendChild(eleItem);
            #endregion
            #region PlateInfo
            eleItem = xmldoc.CreateElement(XML_PLATE);
            // Only the vessel type is written here; the plate's column and row counts go into the
            // well sections further down.
            eleItem.AppendChild(CreateNode(xmldoc, XML_VESSELTYPE, string.Format("{0}", dishinfo.VesselType)));
            headinfo.AppendChild(eleItem);
            #endregion
            #region ModeInfo
            eleItem = xmldoc.CreateElement(XML_MODEINFO);
            // If the mode is none of these three, MODEINFO gets no MODE child, although the OPTION
            // block is still written.
            if (projecteinfo.m_ProjectMode == Global.PROJECTMODE.IMAGE)
                eleItem.AppendChild(CreateNode(xmldoc, XML_MODE, XML_IMAGEMODE));
            else if (projecteinfo.m_ProjectMode == Global.PROJECTMODE.SCAN)
                eleItem.AppendChild(CreateNode(xmldoc, XML_MODE, XML_SCANMODE));
            else if (projecteinfo.m_ProjectMode == Global.PROJECTMODE.TIMELAPSE)
                eleItem.AppendChild(CreateNode(xmldoc, XML_MODE, XML_TIMELAPSEMODE));

            // eleChannel is reused here as the OPTION container; it holds the Z-stack element and
            // one true/false node per focus flag.
            eleChannel = xmldoc.CreateElement(XML_OPTION);

            eleWell = xmldoc.CreateElement(XML_ZSTACK);
            // The four Z-stack attributes are created first and filled below, so each one can be
            // looked up by name.
            eleWell.Attributes.Append(xmldoc.CreateAttribute(XML_USED));
            eleWell.Attributes.Append(xmldoc.CreateAttribute(XML_ZSTACKRANGE));
            eleWell.Attributes.Append(xmldoc.CreateAttribute(XML_ZSTACKDEPTH));
            eleWell.Attributes.Append(xmldoc.CreateAttribute(XML_ZSTACKMETHOD));
            eleWell.Attributes[XML_USED].Value = projecteinfo.m_bZStack ? XML_TRUE : XML_FALSE;
            eleWell.Attributes[XML_ZSTACKRANGE].Value = string.Format("{0}", projecteinfo.m_nZStackRange);
            eleWell.Attributes[XML_ZSTACKDEPTH].Value = string.Format("{0}", projecteinfo.m_nZStackDepth);
            // The Z-stack method is written as its underlying integer, not as the enum name.
            eleWell.Attributes[XML_ZSTACKMETHOD].Value = string.Format("{0}", (int)projecteinfo.m_nZStackMethod);

            eleChannel.AppendChild(eleWell);
            eleChannel.AppendChild(CreateNode(xmldoc, XML_MANUALFOCUS, projecteinfo.m_bManualFocus ? XML_TRUE : XML_FALSE));
            eleChannel.AppendChild(CreateNode(xmldoc, XML_AUTOFOCUS, projecteinfo.m_bAutoFocus ? XML_TRUE : XML_FALSE));
            eleChannel.AppendChild(CreateNode(xmldoc, XML_ALLAF, projecteinfo.m_bAllPositionAF ? XML_TRUE : XML_FALSE));
            eleChannel.AppendChild(CreateNode(xmldoc, XML_CHANNELFOCUS, projecteinfo.m_bChannelFocus ? XML_TRUE : XML_FALSE));
            eleChannel.AppendChild(CreateNode(xmldoc, XML_ALLCYCLEAF, projecteinfo.m_bAllCycleFocus ? XML_TRUE : XML_FALSE));
            eleChannel.AppendChild(CreateNode(xmldoc, XML_EXTENDEDAF, projecteinfo.m_bExtendedRangeAF ? XML_TRUE : XML_FALSE));
            eleChannel.AppendChild(CreateNode(xmldoc, XML_QUICKAF, projecteinfo.m_bQuickModeAF ? XML_TRUE : XML_FALSE));
            eleChannel.AppendChild(CreateNode(xmldoc, XML_WOUNDCALIBRATION, projecteinfo.m_bWoundCalibration ? XML_TRUE : XML_FALSE));

            eleItem.AppendChild(eleChannel);
            headinfo.AppendChild(eleItem);
            #endregion
            #region Magnification
            #region Stage
            // STAGE holds the zero point, the three objective scales and, under the Lens region,
            // the LENS element, and it is appended only after all of them.
            eleItem = xmldoc.CreateElement(XML_STAGE);

            eleWell = xmldoc.CreateElement(XML_ZEROPOINT);
            eleWell.Attributes.Append(xmldoc.CreateAttribute("X"));
            eleWell.Attributes.Append(xmldoc.CreateAttribute("Y"));
            eleWell.Attributes["X"].Value = string.Format("{0}", projecteinfo.m_ZeroPoint.X);
            eleWell.Attributes["Y"].Value = string.Format("{0}", projecteinfo.m_ZeroPoint.Y);
            eleItem.AppendChild(eleWell);

            eleWell = xmldoc.CreateElement(XML_SCALEX04);
            eleWell.Attributes.Append(xmldoc.CreateAttribute("X"));
            eleWell.Attributes.Append(xmldoc.CreateAttribute("Y"));
            // Each scale stores Width as X and Height as Y; for example, a ScaleX04 of 2.5 by 2.5
            // is written as X="2.5" Y="2.5" under the current culture.
            eleWell.Attributes["X"].Value = string.Format("{0}", projecteinfo.m_MagnificationInfo.ScaleX04.Width);
            eleWell.Attributes["Y"].Value = string.Format("{0}", projecteinfo.m_MagnificationInfo.ScaleX04.Height);
            eleItem.AppendChild(eleWell);

            eleWell = xmldoc.CreateElement(XML_SCALEX10);
            eleWell.Attributes.Append(xmldoc.CreateAttribute("X"));
            eleWell.Attributes.Append(xmldoc.CreateAttribute("Y"));
            eleWell.Attributes["X"].Value = string.Format("{0}", projecteinfo.m_MagnificationInfo.ScaleX10.Width);
            eleWell.Attributes["Y"].Value = string.Format("{0}", projecteinfo.m_MagnificationInfo.ScaleX10.Height);
            eleItem.AppendChild(eleWell);

            eleWell = xmldoc.CreateElement(XML_SCALEX20);
            eleWell.Attributes.Append(xmldoc.CreateAttribute("X"));
            eleWell.Attributes.Append(xmldoc.CreateAttribute("Y"));
            eleWell.Attributes["X"].Value = string.Format("{0}", projecteinfo.m_MagnificationInfo.ScaleX20.Width);
            eleWell.Attributes["Y"].Value = string.Format("{0}", projecteinfo.m_MagnificationInfo.ScaleX20.Height);
            eleItem.AppendChild(eleWell);
            #endregion
            #region Lens
            eleWell = xmldoc.CreateElement(XML_LENS);
            // The magnification attribute is created before the checks, so a magnification other
            // than X4, X10 or X20 leaves it in place without an assigned value.
            eleWell.Attributes.Append(xmldoc.CreateAttribute(XML_MAGNIFICATION));
            if (projecteinfo.m_MagnificationInfo.Magnification == Global.MAGNIFICATION.X4)
                eleWell.Attributes[XML_MAGNIFICATION].Value = XML_LENS_X4;
            else if (projecteinfo.m_MagnificationInfo.Magnification == Global.MAGNIFICATION.X10)
                eleWell.Attributes[XML_MAGNIFICATION].Value = XML_LENS_X10;
            else if (projecteinfo.m_MagnificationInfo.Magnification == Global.MAGNIFICATION.X20)
                eleWell.Attributes[XML_MAGNIFICATION].Value = XML_LENS_X20;
            eleItem.AppendChild(eleWell);
            #endregion

            headinfo.AppendChild(eleItem);
            #endregion
            #region ImageModeWellInfo
            //웰정보
            eleItem = xmldoc.CreateElement(XML_WELLINFO);
            // X holds the column count and Y the row count, so a reader can rebuild the grid
            // without counting the children.
            eleItem.SetAttribute("X", string.Format("{0}", dishinfo.nX));
            eleItem.SetAttribute("Y", string.Format("{0}", dishinfo.nY));
            // Wells are written row by row, and every well in the grid gets an element even if no
            // point uses it.
            for (int iy = 0; iy < dishinfo.nY; ++iy)
            {
                for (int ix = 0; ix < dishinfo.nX; ++ix)
                {
                    // The row index is added to 'A' and the column is 1-based and zero-padded to
                    // two digits; for example, iy=1 and ix=2 give "B03".
                    string strWell = string.Format("{0}{1:00}", (char)(0x41 + iy), ix + 1);
                    eleChannel = xmldoc.CreateElement(strWell);
                    eleChannel.SetAttribute(XML_USED, XML_FALSE);

                    int nUse = 0;
                    // Points are matched to a well only by WellString, so a point whose string
                    // matches no generated well name is never written.
                    foreach (PLATEPOINT point in pointinfo)
                    {
                        if (strWell != point.WellString)
                            continue;
                        else
                        {
                            eleChannel.SetAttribute(XML_USED, XML_TRUE);
                            // 웰정보
                            elePoint = xmldoc.CreateElement(XML_POINT + string.Format("{0}", point.MoveIndex));
                            elePoint.SetAttribute("X", string.Format("{0}", point.X));
                            elePoint.SetAttribute("Y", string.Format("{0}", point.Y));
                            elePoint.SetAttribute("Z", string.Format("{0}", point.Z));
                            elePoint.SetAttribute(XML_WELLINDEX, string.Format("{0}", point.WellIndex));
                            elePoint.SetAttribute(XML_MOVEINDEX, string.Format("{0}", point.MoveIndex));
                            eleChannel.AppendChild(elePoint);
                            nUse++;
                        }
                    }

                    // NUMBER records how many points matched this well; it is 0 when USED stayed
                    // false.
                    eleChannel.SetAttribute(XML_NUMBER, string.Format("{0}", nUse));
                    eleItem.AppendChild(eleChannel);
                }
            }
            headinfo.AppendChild(eleItem);
            #endregion
            #region Channel
            eleItem = xmldoc.CreateElement(XML_CHANNEL);
            // m_bChannelSave is indexed by the channel's integer value, so it must have an entry
            // for every index up to BLUE.
            for (int ix = (int)Global.CHANNEL.PHASECONTRAST; ix <= (int)Global.CHANNEL.BLUE; ++ix)
                eleItem.AppendChild(CreateNode(xmldoc, ClassFunctions.GetChannelXmlString((Global.CHANNEL)ix), projecteinfo.m_bChannelSave[ix] ? XML_TRUE : XML_FALSE));
            headinfo.AppendChild(eleItem);
            #endregion
            #region TimeLapse
            eleItem = xmldoc.CreateElement(XML_TIMELAPSE);
            eleItem.AppendChild(CreateNode(xmldoc, XML_TOTALTIME, string.Format("{0}", projecteinfo.m_TotalTime)));
            // The elapsed time always starts at "0" here; this method writes no other value for
            // it.
            eleItem.AppendChild(CreateNode(xmldoc, XML_ELAPSETIME, "0"));
            eleItem.AppendChild(CreateNode(xmldoc, "INTERVAL", string.Format("{0}", projecteinfo.m_Interval)));

            // The same grid and point matching as the well-info section is repeated here, but each
            // point holds one "0" attribute per channel instead of its coordinates.
            eleChannel = xmldoc.CreateElement(XML_WELLINFO);
            eleChannel.SetAttribute("X", string.Format("{0}", dishinfo.nX));
            eleChannel.SetAttribute("Y", string.Format("{0}", dishinfo.nY));
            for (int iy = 0; iy < dishinfo.nY; ++iy)
            {
                for (int ix = 0; ix < dishinfo.nX; ++ix)
                {
                    string strWell = string.Format("{0}{1:00}", (char)(0x41 + iy), ix + 1);
                    eleWell = xmldoc.CreateElement(strWell);
                    eleWell.SetAttribute(XML_USED, XML_FALSE);

                    int nUse = 0;
                    foreach (PLATEPOINT point in pointinfo)
                    {
                        if (strWell != point.WellString)
                            continue;
                        else
                        {
                            eleWell.SetAttribute(XML_USED, XML_TRUE);
                            // The point element is again named by MoveIndex, matching the names
                            // used in the well-info section, so the two can be paired by name.
                            elePoint = xmldoc.CreateElement(XML_POINT + string.Format("{0}", point.MoveIndex));
                            // 웰정보
                            for (int ch = (int)Global.CHANNEL.PHASECONTRAST; ch <= (int)Global.CHANNEL.BLUE; ++ch)
                                elePoint.SetAttribute(ClassFunctions.GetChannelXmlString((Global.CHANNEL)ch), "0");

                            eleWell.AppendChild(elePoint);
                            nUse++;
                        }
                    }

                    eleWell.SetAttribute(XML_NUMBER, string.Format("{0}", nUse));
                    eleChannel.AppendChild(eleWell);
                }
            }
            eleItem.AppendChild(eleChannel);
            headinfo.AppendChild(eleItem);
            #endregion
            #region scanInfo
            eleItem = xmldoc.CreateElement(XML_SCANINFO);
            // The scan section writes only the flag, the tile counts in X and Y, and the overlap,
            // whatever the project mode is.
            eleItem.AppendChild(CreateNode(xmldoc, XML_USED, projecteinfo.m_bScan ? XML_TRUE : XML_FALSE));
            eleItem.AppendChild(CreateNode(xmldoc, XML_NSCANX, string.Format("{0}", projecteinfo.m_nScanX)));
            eleItem.AppendChild(CreateNode(xmldoc, XML_NSCANY, string.Format("{0}", projecteinfo.m_nScanY)));
            eleItem.AppendChild(CreateNode(xmldoc, XML_OVERLAP, string.Format("{0}", projecteinfo.m_nOverlap)));
            headinfo.AppendChild(eleItem);
            #endregion
            #region ConfluenceInfo
            eleItem = xmldoc.CreateElement(XML_CONFLUENCEINFO);
            eleItem.AppendChild(CreateNode(xmldoc, XML_USED, projecteinfo.m_bConfluence ? XML_TRUE : XML_FALSE));
            eleItem.AppendChild(CreateNode(xmldoc, XML_WOUNDHEALING, projecteinfo.m_bWoundHeling ? XML_TRUE : XML_FALSE));
            eleItem.AppendChild(CreateNode(xmldoc, XML_CONFLUENCESENSITIVITY, string.Format("{0}", projecteinfo.m_nSensitivity)));
            eleItem.AppendChild(CreateNode(xmldoc, XML_CONFLUENCEBACKGROUNDLEVEL, string.Format("{0}", projecteinfo.m_nBackGrounLevel)));
            // The per-well confluence grid is written only when confluence is enabled; otherwise
            // the section has just its four settings.
            if (projecteinfo.m_bConfluence)
            {
                eleChannel = xmldoc.CreateElement(XML_WELL);
                eleChannel.SetAttribute("X", string.Format("{0}", dishinfo.nX));
                eleChannel.SetAttribute("Y", string.Format("{0}", dishinfo.nY));
                for (int iy = 0; iy < dishinfo.nY; ++iy)
                {
                    for (int ix = 0; ix < dishinfo.nX; ++ix)
                    {
                        string strWell = string.Format("{0}{1:00}", (char)(0x41 + iy), ix + 1);
                        eleWell = xmldoc.CreateElement(strWell);
                        eleWell.SetAttribute(XML_USED, XML_FALSE);

                        int nUse = 0;
                        foreach (PLATEPOINT point in pointinfo)
                        {
                            if (strWell != point.WellString)
                                continue;
                            else
                            {
                                eleWell.SetAttribute(XML_USED, XML_TRUE);
                                elePoint = xmldoc.CreateElement(XML_POINT + string.Format("{0}", point.MoveIndex));
                                // 웰정보 
                                elePoint.SetAttribute(XML_VALUE, "0");
                                // Here each channel attribute copies its save flag, so it reads
                                // true or false rather than the "0" used in the time-lapse points.
                                for (int ch = (int)Global.CHANNEL.PHASECONTRAST; ch <= (int)Global.CHANNEL.BLUE; ++ch)
                                    elePoint.SetAttribute(ClassFunctions.GetChannelXmlString((Global.CHANNEL)ch), projecteinfo.m_bChannelSave[ch] ? XML_TRUE : XML_FALSE);

                                eleWell.AppendChild(elePoint);
                                nUse++;
                            }
                        }

                        eleWell.SetAttribute(XML_NUMBER, string.Format("{0}", nUse));
                        eleChannel.AppendChild(eleWell);
                    }
                }
                eleItem.AppendChild(eleChannel);
            }
            headinfo.AppendChild(eleItem);
            #endregion
            #region RealRecord
            eleItem = xmldoc.CreateElement(XML_REALMOVIEINFO);
            // The movie section stores the record flag, the record time, the capture FPS and the
            // encoding FPS as separate nodes.
            eleItem.AppendChild(CreateNode(xmldoc, XML_USED, projecteinfo.m_bRealAVIRecord ? XML_TRUE : XML_FALSE));
            eleItem.AppendChild(CreateNode(xmldoc, XML_RECORDTIME, string.Format("{0}", projecteinfo.m_nRealAVIRecord)));
            eleItem.AppendChild(CreateNode(xmldoc, XML_RECORDFPS, string.Format("{0}", projecteinfo.m_nRealAVIFPS)));
            eleItem.AppendChild(CreateNode(xmldoc, XML_ENCODEFPS, string.Format("{0}", projecteinfo.m_nEncodingFPS)));
            headinfo.AppendChild(eleItem);
            #endregion

            // Saving overwrites the file it was loaded from.
            xmldoc.Save(XmlPath);
        }

        /// <summary>
        /// Rewrites only the cycle value in an existing project file; it never creates a missing
        /// section or node.
        /// </summary>
        public void SetProjectCycle(PROJECTINFO projecteinfo)
        {
            System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
            // A missing or malformed file throws here, before the try block, so it reaches the
            // caller.
            xmldoc.Load(XmlPath);

            System.Xml.XmlNode headinfo = null;
            System.Xml.XmlNode projectnode = null;
            System.Xml.XmlNode cyclenode = null;
            try
            {
                // The XPath is relative to the document node, so it matches only a root element
                // with this name.
                headinfo = xmldoc.SelectSingleNode(XML_PROJECTINFO);
                if (headinfo != null)
                {
                    projectnode = headinfo.SelectSingleNode(XML_PROJECT);
                    if (projectnode != null)
                    {
                        cyclenode = projectnode.SelectSingleNode(XML_CYCLE);
                        if (cyclenode != null)
                        {
                            // The new cycle count replaces the node's text in place.
                            cyclenode.InnerText = string.Format("{0}", projecteinfo.m_Cycle);

                            // AppendChild on a node that is already a child moves it, so CYCLE
                            // becomes the last child of PROJECT and PROJECT the last child of the
                            // root.
                            projectnode.AppendChild(cyclenode);
                            headinfo.AppendChild(projectnode);
                        }
                    }
                }
            }
            catch { }
            finally
            {
                // The file is saved even if a node was missing or an exception was swallowed; in
                // that case the loaded content is written back unchanged.
                xmldoc.Save(XmlPath);
            }
        }
        #endregion
    }
}

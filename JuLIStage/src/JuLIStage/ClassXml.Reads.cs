/*
 * Reads a saved project XML file into a PROJECTINFO, a PREVIEWMODEINFO holding per-channel camera
 * values, and a flat list of plate points. LoadProjectInfo walks the root project node section by
 * section: project basics, camera set, vessel type, mode and options, stage, the well point list,
 * channel save flags, time-lapse image counts, scan, confluence and real-time movie settings.
 * Optional elements fall back to defaults. Elements read without a null check must exist; if one
 * is missing, the exception is caught and false is returned with the out values only partly
 * filled. The vessel and stage sections must be read before the well list, because the vessel
 * layout built from them numbers each well.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Drawing;
using System.Xml;
using System.Xml.Serialization;

using Information;

namespace JuLIStage
{
    public partial class ClassXml
    {
        /// <summary>
        /// Returns true when the file was read without an exception. The out values are created
        /// before anything else, so callers always receive non-null objects, even when false is
        /// returned for a missing file or a failed section. plateinfo is only passed on to
        /// ClassFunctions.GetVesselPreviewInfo to lay out the vessel.
        /// </summary>
        public bool LoadProjectInfo(out PROJECTINFO projecteinfo, out PREVIEWMODEINFO cameraSetInfo, out List<PLATEPOINT> pointinfo, PLATEINFO plateinfo)
        {
            projecteinfo = new PROJECTINFO();
            pointinfo = new List<PLATEPOINT>();
            cameraSetInfo = new PREVIEWMODEINFO();

            // A missing file yields false together with the freshly created, default-filled out
            // values.
            if (!System.IO.File.Exists(this.XmlPath))
                return false;

            XmlDocument xmlDoc = new XmlDocument();
            // Setting XmlResolver to null stops the document from fetching external DTDs or
            // entities while loading.
            xmlDoc.XmlResolver = null;
            // Load runs outside the try block, so a malformed or unreadable file throws to the
            // caller instead of returning false.
            xmlDoc.Load(this.XmlPath);

            XmlNode ProjectInfoNode = null;
            XmlNode TargetNode = null;
            XmlNode TargetNode2 = null;
            XmlNode TargetNode3 = null;

            XmlNode TargetDetailNode = null;
            
            // 여기서부터 로드
            try
            {
                // Without the root project node nothing is read, and the method still returns true
                // with default values.
                ProjectInfoNode = xmlDoc.SelectSingleNode(XML_PROJECTINFO); 
                if (ProjectInfoNode != null)
                {
                    // 기본 프로젝트 정보 로드
                    TargetNode = ProjectInfoNode.SelectSingleNode(XML_PROJECT);
                    if (TargetNode != null)
                    {
                        TargetDetailNode = TargetNode.SelectSingleNode(XML_NAME);
                        if(TargetDetailNode != null)
                        {
                            projecteinfo.m_ProjectName = TargetDetailNode.InnerText;
                        }

                        TargetDetailNode = TargetNode.SelectSingleNode(XML_PATH);
                        if (TargetDetailNode != null)
                        {
                            projecteinfo.m_ProjectPath = TargetDetailNode.InnerText;
                        }

                        TargetDetailNode = TargetNode.SelectSingleNode(XML_TIME);
                        if (TargetDetailNode != null)
                        {
                            projecteinfo.m_CreateTime = TargetDetailNode.InnerText;
                        }

                        TargetDetailNode = TargetNode.SelectSingleNode(XML_IMAGEWIDTH);
                        if (TargetDetailNode != null)
                        {
                            // int.Parse throws on non-numeric text, and the catch at the end turns
                            // that into a false result.
                            projecteinfo.m_ImageResolution.Width = int.Parse(TargetDetailNode.InnerText);
                        }

                        TargetDetailNode = TargetNode.SelectSingleNode(XML_IMAGEHEIGHT);
                        if (TargetDetailNode != null)
                        {
                            projecteinfo.m_ImageResolution.Height = int.Parse(TargetDetailNode.InnerText);
                        }

                        TargetDetailNode = TargetNode.SelectSingleNode(XML_IMAGEFORMAT);
                        if (TargetDetailNode == null)
                        {
                            // A file with no image format element is treated as JPEG.
                            projecteinfo.m_ImageFormat = IMAGEFORMAT.JPEG;
                        }
                        else
                        {
                            projecteinfo.m_ImageFormat = IMAGEFORMATSTRING.GetImageFormat(TargetDetailNode.InnerText);
                        }

                        TargetDetailNode = TargetNode.SelectSingleNode(XML_CYCLE);
                        // Cycle is reset to 0 before reading. A 0 here is later replaced by the
                        // largest per-channel image count found in the time-lapse section.
                        projecteinfo.m_Cycle = 0;
                        if (TargetDetailNode != null)
                        {
                            projecteinfo.m_Cycle = int.Parse(TargetDetailNode.InnerText);
                        }                        
                    }

                    // 카메라 설정 정보 로드
                    TargetNode = ProjectInfoNode.SelectSingleNode(XML_CAMERASET);
                    if (TargetNode != null)
                    {
                        // Exactly four channels are read, in the order of the Global.CHANNEL
                        // values 0 to 3. Every channel node and all four of its attributes must be
                        // present; a missing one throws and the load returns false.
                        for(int i = 0 ; i < 4 ; i ++)
                        {
                            TargetDetailNode = TargetNode.SelectSingleNode(ClassFunctions.GetChannelXmlString((Global.CHANNEL)i));
                            CAMERASETVALUE cameraInfo = cameraSetInfo.CameraValue((Global.CHANNEL)i);

                            cameraInfo.EXPOSURE = int.Parse(TargetDetailNode.Attributes[XML_EXPOSURE].Value);
                            // The GAIN value is stored in the file under the XML_BRIGHTNESS
                            // attribute name.
                            cameraInfo.GAIN = int.Parse(TargetDetailNode.Attributes[XML_BRIGHTNESS].Value);
                            cameraInfo.LEDPOWER = int.Parse(TargetDetailNode.Attributes[XML_LEDPOWER].Value);
                            cameraInfo.DPHASE = int.Parse(TargetDetailNode.Attributes[XML_DPHASE].Value);
                        }
                    }
                    
                    // 플레이트 정보 로드
                    TargetNode = ProjectInfoNode.SelectSingleNode(XML_PLATE);
                    if (TargetNode != null)
                    {
                        TargetDetailNode = TargetNode.SelectSingleNode(XML_VESSELTYPE);
                        if (TargetDetailNode != null)
                        {
                            // The element text is compared with each VESSELTYPE member's name as
                            // string.Format renders it, so matching is exact and case-sensitive.
                            // Text that matches none of them leaves m_VesselType as the
                            // PROJECTINFO constructor set it.
                            if (TargetDetailNode.InnerText == string.Format("{0}", VESSELTYPE.WELL6))
                                projecteinfo.m_VesselType = VESSELTYPE.WELL6;
                            else if (TargetDetailNode.InnerText == string.Format("{0}", VESSELTYPE.WELL12))
                                projecteinfo.m_VesselType = VESSELTYPE.WELL12;
                            else if (TargetDetailNode.InnerText == string.Format("{0}", VESSELTYPE.WELL24))
                                projecteinfo.m_VesselType = VESSELTYPE.WELL24;
                            else if (TargetDetailNode.InnerText == string.Format("{0}", VESSELTYPE.WELL48))
                                projecteinfo.m_VesselType = VESSELTYPE.WELL48;
                            else if (TargetDetailNode.InnerText == string.Format("{0}", VESSELTYPE.WELL96))
                                projecteinfo.m_VesselType = VESSELTYPE.WELL96;
                            else if (TargetDetailNode.InnerText == string.Format("{0}", VESSELTYPE.WELL384))
                                projecteinfo.m_VesselType = VESSELTYPE.WELL384;
                            else if (TargetDetailNode.InnerText == string.Format("{0}", VESSELTYPE.WELL96WH))
                                projecteinfo.m_VesselType = VESSELTYPE.WELL96WH;
                            else if (TargetDetailNode.InnerText == string.Format("{0}", VESSELTYPE.SLIDER))
                                projecteinfo.m_VesselType = VESSELTYPE.SLIDER;
                            else if (TargetDetailNode.InnerText == string.Format("{0}", VESSELTYPE.GLASS))
                                projecteinfo.m_VesselType = VESSELTYPE.GLASS;
                            else if (TargetDetailNode.InnerText == string.Format("{0}", VESSELTYPE.CCHIP))
                                projecteinfo.m_VesselType = VESSELTYPE.CCHIP;
                            else if (TargetDetailNode.InnerText == string.Format("{0}", VESSELTYPE.DISH100))
                                projecteinfo.m_VesselType = VESSELTYPE.DISH100;
                            else if (TargetDetailNode.InnerText == string.Format("{0}", VESSELTYPE.DISH60))
                                projecteinfo.m_VesselType = VESSELTYPE.DISH60;
                            else if (TargetDetailNode.InnerText == string.Format("{0}", VESSELTYPE.DISH35))
                                projecteinfo.m_VesselType = VESSELTYPE.DISH35;
                            else if (TargetDetailNode.InnerText == string.Format("{0}", VESSELTYPE.FLASK25))
                                projecteinfo.m_VesselType = VESSELTYPE.FLASK25;
                            else if (TargetDetailNode.InnerText == string.Format("{0}", VESSELTYPE.FLASK75))
                                projecteinfo.m_VesselType = VESSELTYPE.FLASK75;
                        }
                    }

                    // 프로젝트 옵션 로드
                    TargetNode = ProjectInfoNode.SelectSingleNode(XML_MODEINFO);
                    if (TargetNode != null)
                    {
                        TargetDetailNode = TargetNode.SelectSingleNode(XML_MODE);
                        if (TargetDetailNode != null)
                        {
                            // An unrecognised mode string leaves m_ProjectMode unchanged.
                            if (TargetDetailNode.InnerText == XML_IMAGEMODE)
                            {
                                projecteinfo.m_ProjectMode = PROJECTMODE.IMAGE;
                            }
                            else if (TargetDetailNode.InnerText == XML_SCANMODE)
                            {
                                projecteinfo.m_ProjectMode = PROJECTMODE.SCAN;
                            }
                            else if (TargetDetailNode.InnerText == XML_TIMELAPSEMODE)
                            {
                                projecteinfo.m_ProjectMode = PROJECTMODE.TIMELAPSE;
                            }
                        }

                        // option 로드
                        TargetDetailNode = TargetNode.SelectSingleNode(XML_OPTION);
                        // With no option element only these five flags are cleared. The all-cycle
                        // AF, extended AF, quick AF and wound calibration flags keep their
                        // constructor values.
                        if (TargetDetailNode == null)
                        {
                            projecteinfo.m_bZStack = false;
                            projecteinfo.m_bManualFocus = false;
                            projecteinfo.m_bAutoFocus = false;
                            projecteinfo.m_bAllPositionAF = false;
                            projecteinfo.m_bChannelFocus = false;
                        }
                        else
                        {
                            TargetNode2 = TargetDetailNode.SelectSingleNode(XML_ZSTACK);
                            if (TargetNode2 == null)
                            {
                                projecteinfo.m_bZStack = false;
                            }
                            else
                            {
                                // The used attribute must exist on the Z-stack node. Range, depth
                                // and method are read only when it equals XML_TRUE.
                                projecteinfo.m_bZStack = (TargetNode2.Attributes[XML_USED].Value == XML_TRUE) ? true : false;
                                if (projecteinfo.m_bZStack)
                                {
                                    // Non-numeric range or depth text gives 0, but the attribute
                                    // itself must be present or the lookup throws.
                                    if (!int.TryParse(TargetNode2.Attributes[XML_ZSTACKRANGE].Value, out projecteinfo.m_nZStackRange))
                                    {
                                        projecteinfo.m_nZStackRange = 0;
                                    }
                                    
                                    if (!int.TryParse(TargetNode2.Attributes[XML_ZSTACKDEPTH].Value, out projecteinfo.m_nZStackDepth))
                                    {
                                        projecteinfo.m_nZStackDepth = 0;
                                    }

                                    // The method attribute is optional; absent or non-numeric text
                                    // gives method 0 after the cast to ZSTACK_METHOD.
                                    int nMethod = 0;
                                    if (TargetNode2.Attributes[XML_ZSTACKMETHOD] != null)
                                    {
                                        int.TryParse(TargetNode2.Attributes[XML_ZSTACKMETHOD].Value, out nMethod);
                                    }

                                    projecteinfo.m_nZStackMethod = (ZSTACK_METHOD)nMethod;
                                }
                                    
                            }

                            TargetNode2 = TargetDetailNode.SelectSingleNode(XML_MANUALFOCUS);
                            // Each focus flag is true only when its element exists and its text
                            // equals XML_TRUE exactly; a missing element means false.
                            projecteinfo.m_bManualFocus = (TargetNode2 == null || !TargetNode2.InnerText.Equals(XML_TRUE)) ? false : true;

                            TargetNode2 = TargetDetailNode.SelectSingleNode(XML_AUTOFOCUS);
                            projecteinfo.m_bAutoFocus = (TargetNode2 == null || !TargetNode2.InnerText.Equals(XML_TRUE)) ? false : true;

                            TargetNode2 = TargetDetailNode.SelectSingleNode(XML_ALLAF);
                            projecteinfo.m_bAllPositionAF = (TargetNode2 == null || !TargetNode2.InnerText.Equals(XML_TRUE)) ? false : true;

                            TargetNode2 = TargetDetailNode.SelectSingleNode(XML_CHANNELFOCUS);
                            projecteinfo.m_bChannelFocus = (TargetNode2 == null || !TargetNode2.InnerText.Equals(XML_TRUE)) ? false : true;

                            TargetNode2 = TargetDetailNode.SelectSingleNode(XML_ALLCYCLEAF);
                            projecteinfo.m_bAllCycleFocus = (TargetNode2 == null || !TargetNode2.InnerText.Equals(XML_TRUE)) ? false : true;

                            TargetNode2 = TargetDetailNode.SelectSingleNode(XML_EXTENDEDAF);
                            projecteinfo.m_bExtendedRangeAF = (TargetNode2 == null || !TargetNode2.InnerText.Equals(XML_TRUE)) ? false : true;

                            TargetNode2 = TargetDetailNode.SelectSingleNode(XML_QUICKAF);
                            projecteinfo.m_bQuickModeAF = (TargetNode2 == null || !TargetNode2.InnerText.Equals(XML_TRUE)) ? false : true;
                            
                            TargetNode2 = TargetDetailNode.SelectSingleNode(XML_WOUNDCALIBRATION);
                            projecteinfo.m_bWoundCalibration = (TargetNode2 == null || !TargetNode2.InnerText.Equals(XML_TRUE)) ? false : true;
                        }

                    }
                    

                    // 스테이지 정보 로드
                    TargetNode = ProjectInfoNode.SelectSingleNode(XML_STAGE);
                    if (TargetNode != null)
                    {
                        TargetDetailNode = TargetNode.SelectSingleNode(XML_ZEROPOINT);
                        if (TargetDetailNode != null)
                        {
                            // The zero point feeds GetVesselPreviewInfo further down, which
                            // positions the wells.
                            projecteinfo.m_ZeroPoint.X = int.Parse(TargetDetailNode.Attributes["X"].Value);
                            projecteinfo.m_ZeroPoint.Y = int.Parse(TargetDetailNode.Attributes["Y"].Value);
                        }
                        
                        TargetDetailNode = TargetNode.SelectSingleNode(XML_SCALEX04);
                        Size sizeSt512_4x;
                        if (TargetDetailNode != null)
                        {
                            sizeSt512_4x = new Size(int.Parse(TargetDetailNode.Attributes["X"].Value), int.Parse(TargetDetailNode.Attributes["Y"].Value));
                        }
                        else
                        {
                            // Fixed fallback sizes are used for each lens whose scale element is
                            // absent.
                            sizeSt512_4x = new Size(4370, 3250);
                        }

                        TargetDetailNode = TargetNode.SelectSingleNode(XML_SCALEX10);
                        Size sizeSt512_10x;
                        if (TargetDetailNode != null)
                        {
                            sizeSt512_10x = new Size(int.Parse(TargetDetailNode.Attributes["X"].Value), int.Parse(TargetDetailNode.Attributes["Y"].Value));
                        }
                        else
                        {
                            sizeSt512_10x = new Size(1760, 1324);
                        }

                        TargetDetailNode = TargetNode.SelectSingleNode(XML_SCALEX20);
                        Size sizeSt512_20x;
                        if (TargetDetailNode != null)
                        {
                            sizeSt512_20x = new Size(int.Parse(TargetDetailNode.Attributes["X"].Value), int.Parse(TargetDetailNode.Attributes["Y"].Value));
                        }
                        else
                        {
                            sizeSt512_20x = new Size(870, 660);
                        }

                        // The three scale sizes are used only when PROJECTINFO arrived without
                        // magnification info. An existing object is kept as is, and only its lens
                        // is set below.
                        if (projecteinfo.m_MagnificationInfo == null)
                        {                            
                            projecteinfo.m_MagnificationInfo = new VIEWRESOLUTIONBYMAGNIFICATION(CAMERATYPEMODE.LT365, sizeSt512_4x, sizeSt512_10x, sizeSt512_20x);
                        }

                        TargetDetailNode = TargetNode.SelectSingleNode(XML_LENS);
                        if (TargetDetailNode != null)
                        {
                            // An unmatched magnification string leaves the current Magnification
                            // unchanged.
                            if (TargetDetailNode.Attributes[XML_MAGNIFICATION].Value == XML_LENS_X4)
                                projecteinfo.m_MagnificationInfo.Magnification = MAGNIFICATION.X4;
                            else if (TargetDetailNode.Attributes[XML_MAGNIFICATION].Value == XML_LENS_X10)
                                projecteinfo.m_MagnificationInfo.Magnification = MAGNIFICATION.X10;
                            else if (TargetDetailNode.Attributes[XML_MAGNIFICATION].Value == XML_LENS_X20)
                                projecteinfo.m_MagnificationInfo.Magnification = MAGNIFICATION.X20;
                        }
                    }
                    
                    // Plate 정보
                    VESSELINFO dishinfo = ClassFunctions.GetVesselPreviewInfo(plateinfo, projecteinfo.m_ZeroPoint, projecteinfo.m_VesselType,
                        new Point(0, 0), new Size(0, 0), new Point(0, 0), new Size(0, 0));

                    // The vessel layout must come from the vessel type and zero point read above.
                    // The well list section is required: a missing element or a missing X or Y
                    // attribute throws.
                    TargetNode = ProjectInfoNode.SelectSingleNode(XML_WELLINFO);
                    int nWellCountX = int.Parse(TargetNode.Attributes["X"].Value);
                    int nWellCountY = int.Parse(TargetNode.Attributes["Y"].Value);
                    for(int i = 0 ; i < nWellCountY ; i ++)
                    { 
                        for(int j = 0 ; j < nWellCountX ; j ++)
                        {
                            // Well keys are a row letter plus a two-digit column, so row i = 1 and
                            // column j = 2 give "B03".
                            string key = string.Format("{0}{1:00}", (char)((int)'A' + i), j + 1);
                            // The one-based well index uses the vessel's column count dishinfo.nX,
                            // not the X count stored in the file. With nX = 12, well B03 gets 1 *
                            // 12 + 2 + 1 = 15. SetConfluenceValue numbers wells the same way.
                            int index = i * dishinfo.nX + j + 1 ;

                            // Every well from A01 up to the file's X and Y counts must have a node
                            // with a used attribute. Unused wells add no points.
                            TargetDetailNode = TargetNode.SelectSingleNode(key);
                            if (TargetDetailNode.Attributes[XML_USED].Value == XML_TRUE)
                            {
                                int nPointCnt = int.Parse(TargetDetailNode.Attributes[XML_NUMBER].Value);
                                for (int k = 0; k < nPointCnt; k++)
                                {
                                    // Point names are XML_POINT plus a one-based number with no
                                    // padding. Point numbers missing from the well are skipped
                                    // rather than causing a failure.
                                    TargetNode2 = TargetDetailNode.SelectSingleNode(XML_POINT + string.Format("{0}", (k + 1)));
                                    if (TargetNode2 != null)
                                    {
                                        // The X, Y, Z and move index attributes must all be
                                        // present and numeric.
                                        PLATEPOINT plateInfo = new PLATEPOINT( int.Parse(TargetNode2.Attributes["X"].Value),
                                                                            int.Parse(TargetNode2.Attributes["Y"].Value),
                                                                            int.Parse(TargetNode2.Attributes["Z"].Value),
                                                                            int.Parse(TargetNode2.Attributes[XML_MOVEINDEX].Value),
                                                                            dishinfo, index, key);

                                        plateInfo.Row = j;
                                        plateInfo.Column = i;
                                        pointinfo.Add(plateInfo);
                                    }
                                }
                            }
                        }                        
                    }

                    // Channel 정보
                    TargetNode = ProjectInfoNode.SelectSingleNode(XML_CHANNEL);
                    for(int i = 0 ; i < 4 ; i ++)
                    {
                        // m_bChannelSave must hold at least four entries. Each flag is true only
                        // when the channel element's text equals XML_TRUE, and a missing channel
                        // element throws.
                        projecteinfo.m_bChannelSave[i] = (TargetNode.SelectSingleNode(ClassFunctions.GetChannelXmlString((Global.CHANNEL)i)).InnerText == XML_TRUE ? true : false);
                    }

                    // Time lapse 정보 
                    TargetNode = ProjectInfoNode.SelectSingleNode(XML_TIMELAPSE);
                    
                    // The time-lapse section and its total, elapsed and interval elements are
                    // required. ELAPSETIME is the value that SetProjectElapseTime rewrites.
                    projecteinfo.m_TotalTime = int.Parse(TargetNode.SelectSingleNode(XML_TOTALTIME).InnerText);
                    projecteinfo.m_ElapseTime = int.Parse(TargetNode.SelectSingleNode(XML_ELAPSETIME).InnerText);
                    projecteinfo.m_Interval = int.Parse(TargetNode.SelectSingleNode("INTERVAL").InnerText);

                    // m_ImageInfo is replaced with a new list, so each load starts from an empty
                    // list.
                    projecteinfo.m_ImageInfo = new List<PROJECTIMAGEINFO>();
                    int nMaxCount = 0;
                    
                    // This well list lives under the time-lapse node and is read separately from
                    // the point list above. Here missing well nodes are skipped instead of
                    // throwing.
                    TargetDetailNode = TargetNode.SelectSingleNode(XML_WELLINFO);
                    nWellCountX = int.Parse(TargetDetailNode.Attributes["X"].Value);
                    nWellCountY = int.Parse(TargetDetailNode.Attributes["Y"].Value);

                    for (int i = 0; i < nWellCountY; i++)
                    {
                        for (int j = 0; j < nWellCountX; j++)
                        {
                            PROJECTIMAGEINFO wellinfo = new PROJECTIMAGEINFO();
                            wellinfo.WEllINDEX = string.Format("{0}{1:00}", (char)((int)'A' + i), j + 1);

                            TargetNode2 = TargetDetailNode.SelectSingleNode(wellinfo.WEllINDEX);

                            if (TargetNode2 != null)
                            {
                                // Unused wells are still added to m_ImageInfo, with bUsed false
                                // and no IMAGECOUNT list created here.
                                wellinfo.bUsed = (TargetNode2.Attributes[XML_USED].Value == XML_TRUE ? true : false);        
                                if(wellinfo.bUsed)
                                { 
                                    // 각 wellInfo의 point Count만큼 IMAGECOUNT 작성
                                    wellinfo.IMAGECOUNT = new List<IMAGECOUNTINFO>();
                                    // k holds the well's point count, and m runs from 1 to k to
                                    // match the one-based point names.
                                    for (int k = int.Parse(TargetNode2.Attributes[XML_NUMBER].Value), m = 1; m <= k; m++)
                                    {                                    
                                        IMAGECOUNTINFO count = new IMAGECOUNTINFO();
                                        count.POINTINDEX = m;

                                        TargetNode3 = TargetNode2.SelectSingleNode(XML_POINT + string.Format("{0}", m));
                                        if (TargetNode3 != null)
                                        {
                                            for (int d = 0; d < 4; d++)
                                            {
                                                // Each point carries one image count attribute per
                                                // channel, named by GetChannelXmlString, and each
                                                // must be present and numeric.
                                                count.COUNT[d] = int.Parse(TargetNode3.Attributes[ClassFunctions.GetChannelXmlString((Global.CHANNEL)d)].Value);
                                            }
                                            // nMaxCount tracks the largest single-channel count
                                            // over every point of every used well. Counts 3, 7, 2
                                            // and 5 give 7 for that point.
                                            int max = Math.Max(Math.Max(Math.Max(count.COUNT[0], count.COUNT[1]), count.COUNT[2]), count.COUNT[3]);
                                            if (nMaxCount < max)
                                            {
                                                nMaxCount = max;
                                            }
                                            wellinfo.IMAGECOUNT.Add(count);
                                        }
                                        
                                    }
                                }
                                projecteinfo.m_ImageInfo.Add(wellinfo);
                            }
                        }
                    }


                    // Cycle값은 nMaxCount 이상이어야 함
                    if (projecteinfo.m_Cycle == 0 || projecteinfo.m_Cycle < nMaxCount)
                    {
                        // For example, a stored cycle of 5 with nMaxCount 8 becomes 8, a stored 10
                        // stays 10, and a missing cycle (0) becomes nMaxCount.
                        projecteinfo.m_Cycle = nMaxCount;
                    }

                    // Scan 정보
                    TargetNode = ProjectInfoNode.SelectSingleNode(XML_SCANINFO);
                    // The scan section and its used element are required.
                    projecteinfo.m_bScan = (TargetNode.SelectSingleNode(XML_USED).InnerText == XML_TRUE ? true : false);
                    if (TargetNode.SelectSingleNode(XML_NSCAN) != null)
                    {
                        // A single NSCAN element sets both directions to the same count. Otherwise
                        // separate NSCANX and NSCANY elements are required, and the overlap
                        // element is always required.
                        projecteinfo.m_nScanX = int.Parse(TargetNode.SelectSingleNode(XML_NSCAN).InnerText);
                        projecteinfo.m_nScanY = int.Parse(TargetNode.SelectSingleNode(XML_NSCAN).InnerText);
                    }
                    else
                    {
                        projecteinfo.m_nScanX = int.Parse(TargetNode.SelectSingleNode(XML_NSCANX).InnerText);
                        projecteinfo.m_nScanY = int.Parse(TargetNode.SelectSingleNode(XML_NSCANY).InnerText);
                    }                    

                    projecteinfo.m_nOverlap = int.Parse(TargetNode.SelectSingleNode(XML_OVERLAP).InnerText);


                    // Confluence 정보
                    TargetNode = ProjectInfoNode.SelectSingleNode(XML_CONFLUENCEINFO);
                    // The confluence section and its used element are required. The wound healing
                    // element is optional and defaults to false.
                    projecteinfo.m_bConfluence = (TargetNode.SelectSingleNode(XML_USED).InnerText == XML_TRUE ? true : false);
                    
                    // Confluence
                    if (TargetNode.SelectSingleNode(XML_WOUNDHEALING) == null)
                    {
                        projecteinfo.m_bWoundHeling = false;
                    }
                    else
                    {
                        projecteinfo.m_bWoundHeling = (TargetNode.SelectSingleNode(XML_WOUNDHEALING).InnerText == XML_TRUE ? true : false);
                    }
                    

                    // Sensitivity 9 and background level 2 apply when confluence is off or the
                    // elements are missing. Present but non-numeric text sets the value to 0,
                    // because int.TryParse writes 0 on failure.
                    projecteinfo.m_nSensitivity = 9;
                    projecteinfo.m_nBackGrounLevel = 2;
                    if (projecteinfo.m_bConfluence)
                    {
                        if (TargetNode.SelectSingleNode(XML_CONFLUENCESENSITIVITY) != null)
                        {
                            int.TryParse(TargetNode.SelectSingleNode(XML_CONFLUENCESENSITIVITY).InnerText, out projecteinfo.m_nSensitivity);
                        }

                        if (TargetNode.SelectSingleNode(XML_CONFLUENCEBACKGROUNDLEVEL) != null)
                        {
                            int.TryParse(TargetNode.SelectSingleNode(XML_CONFLUENCEBACKGROUNDLEVEL).InnerText, out projecteinfo.m_nBackGrounLevel);
                        }
                    }

                    // RealTime AVI Mode 정보
                    TargetNode = ProjectInfoNode.SelectSingleNode(XML_REALMOVIEINFO);
                    // Files without the real-time movie section simply turn recording off.
                    if (TargetNode == null)
                    {
                        projecteinfo.m_bRealAVIRecord = false;
                    }
                    else
                    {
                        projecteinfo.m_bRealAVIRecord = (TargetNode.SelectSingleNode(XML_USED).InnerText == XML_TRUE ? true : false);
                        if (projecteinfo.m_bRealAVIRecord)
                        {
                            // Record time, record FPS and encode FPS are read only when recording
                            // is on. Absent elements leave the fields at their constructor values,
                            // and non-numeric text gives 0.
                            if (TargetNode.SelectSingleNode(XML_RECORDTIME) != null)
                            {
                                int.TryParse(TargetNode.SelectSingleNode(XML_RECORDTIME).InnerText, out projecteinfo.m_nRealAVIRecord);
                            }

                            if (TargetNode.SelectSingleNode(XML_RECORDFPS) != null)
                            {
                                int.TryParse(TargetNode.SelectSingleNode(XML_RECORDFPS).InnerText, out projecteinfo.m_nRealAVIFPS);
                            }

                            if (TargetNode.SelectSingleNode(XML_ENCODEFPS) != null)
                            {
                                int.TryParse(TargetNode.SelectSingleNode(XML_ENCODEFPS).InnerText, out projecteinfo.m_nEncodingFPS);
                            }
                        }
                    }
                    
                    
                }
            }
            catch
            {
                // Any parsing or missing-node exception inside the sections lands here. The out
                // values keep whatever was loaded before the failure.
                return false;
            }
            
            return true;
        }        
    }
}

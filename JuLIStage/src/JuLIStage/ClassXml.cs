/*
 * Reads and writes small XML files for system settings, device counters, plates, projects, maps
 * and language packs, all at the single path held in m_path. The string constants are the element
 * and attribute names those files use. The create methods each build a fresh document with a UTF-8
 * declaration and overwrite the file. The read methods load the file again on every call and
 * return null or false instead of throwing. LanguagePackAdd, LanguagePackLanguageChange and
 * AddCameraValue load the existing file, edit it in place and save it back, so the file must
 * already exist with the expected root element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace JuLIStage
{
    public partial class ClassXml
    {
        /// <summary>
        /// SystemFileCreate, PlateFileCreate and LanguagePackCreate write the matching value into a
        /// new file, and the read methods return the stored text unchanged, so comparing against
        /// these constants is a plain string comparison in which "1.09" and "1.090" differ.
        /// </summary>
        public const string SystemFileVersion = "1.09";     // XML System 定義檔格式版本
        public const string MapFileVersion = "1.00";        // XML Map 定義檔格式版本
        public const string PlateFileVersion = "1.05";      // XML Plate 定義檔格式版本
        public const string ProjectFileVersion = "1.00";    // XML Project 定義檔格式版本
        public const string LanguagePackVersion = "1.013";  // XML Language pack 檔格式版本

        // 語言包 XML Language Pack 定義
        public const string XML_LANGUAGEPACKINFO = "LANGUAGEPACKINFO";
        /// <summary>
        /// A language pack file has root LANGUAGEPACKINFO holding LANGUAGEPACKVERSION,
        /// LANGUAGEPACKCOUNT, LANGUAGE (the current language name) and one numbered element per
        /// pack, named LANGUAGE01, LANGUAGE02 and so on.
        /// </summary>
        public const string XML_LANGUAGEPACKVERSION = "LANGUAGEPACKVERSION";
        public const string XML_LANGUAGEPACKCOUNT = "LANGUAGEPACKCOUNT";
        /// <summary>
        /// XML_LANGUAGE is both the current-language element and the prefix of the numbered pack
        /// elements; a bare XPath name matches exactly, so selecting LANGUAGE never returns
        /// LANGUAGE01.
        /// </summary>
        public const string XML_LANGUAGE = "LANGUAGE";
        
        // 地圖 XML Map 定義
        public const string XML_MAPINFO = "MAPINFO";
        public const string XML_MAPLOADPOINT = "MAPLOADPOINT";
        public const string XML_MAPRESOLUTION = "MAPRESOLUTION"; // for Slide Map
        public const string XML_SUBMAPRESOLUTION = "SUBMAPRESOLUTION"; // for Plate Map
        public const string XML_CAMERARESOLUTION = "CAMERARESOLUTION"; // for Vessel Scan(WH Merge functional)
        public const string XML_VIEWRESOLUTION = "VIEWRESOLUTION"; // for Vessel View(WH Merge functional)
        public const string XML_STAGELOADPOINT = "STAGELOADPOINT";
        public const string XML_WELLDISTANCE = "WELLDISTANCE";
        public const string XML_DIVIDE = "DIVIDE";
        public const string XML_DIVIDEX = "DIVIDEX";
        public const string XML_DIVIDEY = "DIVIDEY";
        public const string XML_MAPCOMPLETEPOINT = "MAPCOMPLETEPOINT";
        public const string XML_WIDTH = "WIDTH";
        public const string XML_HEIGHT = "HEIGHT";

        // 專案 XML Project 定義
        public const string XML_PROJECTINFO = "PROJECTINFO";
        public const string XML_PROJECT = "PROJECT";
        public const string XML_NAME = "NAME";
        public const string XML_PATH = "PATH";
        public const string XML_TIME = "TIME";
        public const string XML_PLATE = "PLATE";
        public const string XML_VESSELTYPE = "VESSELTYPE";

        // 實驗模式 XML Mode 定義
        public const string XML_MODEINFO = "MODEINFO";
        public const string XML_MODE = "MODE";
        public const string XML_OPTION = "OPTION";

        // Z-Stack
        public const string XML_ZSTACK = "ZSTACK";
        public const string XML_ZSTACKRANGE = "ZSTACKRANGE";
        public const string XML_ZSTACKDEPTH = "ZSTACKDEPTH";
        public const string XML_ZSTACKMETHOD = "ZSTACKMETHOD";

        // Focus Options
        public const string XML_MANUALFOCUS = "MANUALFOCUS";
        public const string XML_AUTOFOCUS = "AUTOFOCUS";
        public const string XML_ALLAF = "ALLAF";
        public const string XML_ALLCYCLEAF = "ALLCYCLEAF";
        public const string XML_CHANNELFOCUS = "CHANNELFOCUS";
        public const string XML_EXTENDEDAF = "EXTENDEDAF";
        public const string XML_QUICKAF = "QUICKAF";
        public const string XML_WOUNDCALIBRATION = "WOUNDCALIBRATION";

        public const string XML_CYCLE = "CYCLE";
        public const string XML_IMAGEMODE = "IMAGEMODE";
        public const string XML_SCANMODE = "SCANMODE";
        public const string XML_TIMELAPSEMODE = "TIMELAPSEMODE";
        public const string XML_WELL = "WELL";
        public const string XML_X = "X";
        public const string XML_Y = "Y";
        public const string XML_Z = "Z";
        public const string XML_WELLINDEX = "WELLINDEX";
        public const string XML_MOVEINDEX = "MOVEINDEX";
        public const string XML_WELLINFO = "WELLINFO";
        public const string XML_WELLPOINT = "WELLPOINT";
        public const string XML_POINTINFO = "POINTINFO";
        /// <summary>
        /// DeviceUVFileCreate stores its alarm flag as these upper-case strings rather than as the
        /// True/False text bool.ToString gives.
        /// </summary>
        public const string XML_TRUE = "TRUE";
        public const string XML_FALSE = "FALSE";
        public const string XML_POINT = "POINT";
        public const string XML_NUMBER = "NUMBER";
        public const string XML_NONE = "0";
        public const string XML_CHANNEL = "CHANNEL";
        public const string XML_BRIGHT = "BRIGHT";
        public const string XML_GFP = "GFP";
        public const string XML_RFP = "RFP";
        public const string XML_DAPI = "DAPI";
        public const string XML_EXPOSURE = "EXPOSURE";
        public const string XML_BRIGHTNESS = "BRIGHTNESS";
        public const string XML_LEDPOWER = "LEDPOWER";
        public const string XML_DPHASE = "DPHASE";

        public const string XML_TIMELAPSE = "TIMELAPSE";
        public const string XML_TOTALTIME = "TOTALTIME";
        public const string XML_ELAPSETIME = "ELAPSETIME";
        public const string XML_INTERVAL = "INTERVAL";

        public const string XML_SCANINFO = "SCANINFO";
        public const string XML_NSCAN = "NSCAN";
        public const string XML_NSCANX = "NSCANX";
        public const string XML_NSCANY = "NSCANY";
        public const string XML_OVERLAP = "OVERLAP";

        public const string XML_REALMOVIEINFO = "REALMOVIEINFO";
        public const string XML_RECORDTIME = "RECORDTIME";
        public const string XML_RECORDFPS = "RECORDFPS";
        public const string XML_ENCODEFPS = "ENCODEFPS";

        public const string XML_CONFLUENCEINFO = "CONFLUENCEINFO";
        public const string XML_WOUNDHEALING = "WOUNDHEALING";
        public const string XML_USED = "USED";
        public const string XML_VALUE = "VALUE";
        /// <summary>
        /// The constant names here carry a CONFLUENCE prefix that their values lack, so the files
        /// contain plain SENSITIVITY and BACKGROUNDLEVEL elements.
        /// </summary>
        public const string XML_CONFLUENCESENSITIVITY = "SENSITIVITY";
        public const string XML_CONFLUENCEBACKGROUNDLEVEL = "BACKGROUNDLEVEL";

        public const string XML_VIEWWIDTH = "VIEWWIDTH";
        public const string XML_VIEWHEIGHT = "VIEWHEIGHT";

        public const string XML_IMAGEFORMAT = "IMAGEFORMAT";
        public const string XML_IMAGEWIDTH = "IMAGEWIDTH";
        public const string XML_IMAGEHEIGHT = "IMAGEHEIGHT";

        public bool m_bWriteXML;

        public const string XML_SYSTEMINFO = "SYSTEMINFO";
        public const string XML_SYSTEM = "SYSTEM";
        public const string XML_SYSTEMVERSION = "SYSTEMVERSION";
        public const string XML_DEVICEINFO = "DEVICEINFO";
        public const string XML_RUNNINGTIME = "RUNNINGTIME";
        public const string XML_CAMERAERROR = "CAMERAERROR";
        public const string XML_HARDWARERESET = "HARDWARERESET";
        public const string XML_SOFTWARERESET = "SOFTWARERESET";
        public const string XML_UVSTERILIZATION_TIME = "UVSTERILIZATION_TIME";
        public const string XML_UVSTERILIZATION_ALARM = "UVSTERILIZATION_ALARM";
        public const string XML_SERIALERROR = "SERIALERROR";
        public const string XML_PLATEVERSION = "PLATEVERSION";
        public const string XML_CAMERASET = "CAMERASET";
        public const string XML_EXPOSURE_N = "EXPOSURE_N";
        public const string XML_EXPOSURE_S = "EXPOSURE_S";
        public const string XML_EXPOSURE_SS = "EXPOSURE_SS";
        public const string XML_GAIN = "GAIN";
        public const string XML_POWER = "POWER";
        public const string XML_STAGE = "STAGE";
        public const string XML_ZEROPOINT = "ZEROPOINT";
        public const string XML_INITPOINT_USE = "INITPOINT_USE";
        public const string XML_ZAXISMEMORY = "ZAXISMEMORY";
        public const string XML_ACTIVATION = "ACTIVATION";
        /// <summary>
        /// The value of XML_ACTIVATION_KEY0 has no numeric suffix, while the others end in 1, 2, 3,
        /// 10, 11 and 12; the values are used as element names exactly as written.
        /// </summary>
        public const string XML_ACTIVATION_KEY0 = "ACTIVATION_KEY";
        public const string XML_ACTIVATION_KEY_CHR = "ACTIVATION_KEY1";
        public const string XML_ACTIVATION_KEY_SOS = "ACTIVATION_KEY2";
        public const string XML_ACTIVATION_KEY_MCS = "ACTIVATION_KEY3";
        public const string XML_ACTIVATION_KEY_SCRATCH_FUNCTION = "ACTIVATION_KEY10";
        public const string XML_ACTIVATION_KEY_SPHEROIDSTAT = "ACTIVATION_KEY11";
        public const string XML_ACTIVATION_KEY_SCRATCHSTAT = "ACTIVATION_KEY12";
        public const string XML_DATABASEPATH = "DATABASEPATH";
        public const string XML_DATABASEPATH_C1 = "DATABASEPATH_SOS";
        public const string XML_CAMERAERRORSYSTEMALERT = "CAMERAERRORSYSTEMALERT";
        public const string XML_CAMERAERRORALERT = "CAMERAERRORALERT";
        public const string XML_CAMERARESETSLEEP = "CAMERARESETSLEEP";
        public const string XML_UVALERT = "UVALERT";
        public const string XML_UVTIME = "UVTIME";
        public const string XML_HEATINGWATINGTIME = "HEATINGWATINGTIME";
        public const string XML_HEATINGWATINGTIME2 = "HEATINGWATINGTIME2";
        public const string XML_DISPLAYTIME = "DISPLAYTIME";
        public const string XML_MATCHING = "MATCHING";
        /// <summary>
        /// XML_COMPAREINTERVAL has the same value as XML_INTERVAL, so the two elements can be told
        /// apart only by the parent they sit under.
        /// </summary>
        public const string XML_COMPARESIZE = "SIZE";
        public const string XML_COMPAREINTERVAL = "INTERVAL";
        public const string XML_SAMPLESIZE = "SAMPLESIZE";
        public const string XML_MOTOR = "MOTOR";
        public const string XML_SINGLE = "SINGLE";
        public const string XML_MULTI = "MULTI";
        public const string XML_SPEED = "SPEED";
        public const string XML_ACCELATE = "ACCELATE";
        public const string XML_REDUCTION = "REDUCTION";
        public const string XML_SCALEX04 = "SCALEX04";
        public const string XML_SCALEX10 = "SCALEX10";
        public const string XML_SCALEX20 = "SCALEX20";
        public const string XML_LENS = "LENS";
        public const string XML_COMPORT = "COMPORT";
        public const string XML_LENS_X4 = "X4";
        public const string XML_LENS_X10 = "X10";
        public const string XML_LENS_X20 = "X20";
        public const string XML_MAGNIFICATION = "MAGNIFICATION";
        public const string XML_PLATEINFO = "PLATEINFO";
        /// <summary>
        /// The vendor element is spelled VENDER in files, and only this value matches existing
        /// data.
        /// </summary>
        public const string XML_PLATEVENDERINFO = "VENDER";
        public const string XML_VESSELTYPE_UNKNOWN = "UNKNOWN";
        public const string XML_VESSELTYPE6 = "VESSELTYPE6";
        public const string XML_VESSELTYPE12 = "VESSELTYPE12";
        public const string XML_VESSELTYPE24 = "VESSELTYPE24";
        public const string XML_VESSELTYPE48 = "VESSELTYPE48";
        public const string XML_VESSELTYPE96 = "VESSELTYPE96";
        public const string XML_VESSELTYPE384 = "VESSELTYPE384";
        public const string XML_VESSELTYPE96WH = "VESSELTYPE96WH";
        public const string XML_VESSELTYPE_DISH100 = "VESSELTYPE_DISH100";
        public const string XML_VESSELTYPE_DISH60 = "VESSELTYPE_DISH60";
        public const string XML_VESSELTYPE_DISH35 = "VESSELTYPE_DISH35";
        public const string XML_VESSELTYPE_SLIDER = "VESSELTYPE_SLIDER";
        public const string XML_VESSELTYPE_GLASS = "VESSELTYPE_GLASS";
        public const string XML_VESSELTYPE_CCHIP = "VESSELTYPE_CCHIP";
        public const string XML_VESSELTYPE_FLUIDIGM = "VESSELTYPE_FLUIDIGM";
        public const string XML_VESSELTYPE_FLUIDIGM_HT = "VESSELTYPE_FLUIDIGM_HT";
        public const string XML_VESSELTYPE_FLASK25 = "VESSELTYPE_FLASK25";
        public const string XML_VESSELTYPE_FLASK75 = "VESSELTYPE_FLASK75";
        public const string XML_COLUMNOFFSET = "COLUMNOFFSET";
        public const string XML_ROWOFFSET = "ROWOFFSET";
        public const string XML_SPACING = "SPACING";
        public const string XML_UPRADIUS = "UPRADIUS";
        /// <summary>
        /// The bottom-radius constants write RADIUS, RADIUSX and RADIUSY, while the upper-radius
        /// ones keep the UP prefix; files use these values, not the constant names.
        /// </summary>
        public const string XML_BOTTOMRADIUS = "RADIUS";
        public const string XML_SPACINGX = "SPACINGX";
        public const string XML_SPACINGY = "SPACINGY";
        public const string XML_UPRADIUSX = "UPRADIUSX";
        public const string XML_BOTTOMRADIUSX = "RADIUSX";
        public const string XML_UPRADIUSY = "UPRADIUSY";
        public const string XML_BOTTOMRADIUSY = "RADIUSY";
        public const string XML_VERSIONCHECK = "VERSIONCHECK";
        public const string XML_MOUSEMODE = "MOUSEMODE";
        public const string XML_MOUSETYPE = "MOUSETYPE";
        public const string XML_MOUSENORMAL = "NORMAL";
        public const string XML_MOUSEINVERSE = "INVERSE";
        public const string XML_VERSIONINFO = "VERSIONINFO";
        public const string XML_INFO = "INFO";
        public const string XML_SOFTWARE = "SOFTWARE";
        public const string XML_FIRMWARE = "FIRMWARE";
        public const string XML_LUMENERA_API_DLL = "LUMENERA_API_DLL";
        public const string XML_VERSION = "VERSION";
        public const string XML_FILENAME = "FILENAME";

        /// <summary>
        /// The one path that every load and save uses. It is set by the constructor or by XmlPath
        /// and is null until then, in which case the read methods return null or false through
        /// their catch, and the writing methods let the exception through.
        /// </summary>
        private string m_path;
        private bool m_bDeviceRunningTime;
        private bool m_bUVSterilizationTime;

        #region

        /// <summary>
        /// Leaves the path null, so XmlPath must be set before any load or save.
        /// </summary>
        public ClassXml()
        { }
        public ClassXml(string path)
        {
            m_path = path;
        }
        public string XmlPath
        {
            get { return m_path; }
            set { m_path = value; }
        }

        /// <summary>
        /// Returns the text of SYSTEMINFO/SYSTEM/SYSTEMVERSION, which is the layout
        /// SystemFileCreate writes.
        /// </summary>
        public string SystemFileVersionRead()
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode xmlRootNode = null;
            XmlNode xmlSystemNode = null;
            XmlNode xmlFindNode = null;

            try
            {
                // The whole file is parsed again on each call and nothing is cached, so the result
                // always reflects what is on disk now.
                xmlDoc.Load(this.XmlPath);

                // A bare name selected from the document node matches only the root element, so a
                // file with a different root yields null instead of throwing.
                xmlRootNode = xmlDoc.SelectSingleNode(ClassXml.XML_SYSTEMINFO);
                if (xmlRootNode != null)
                {
                    xmlSystemNode = xmlRootNode.SelectSingleNode(ClassXml.XML_SYSTEM);
                    if (xmlSystemNode != null)
                    {
                        xmlFindNode = xmlSystemNode.SelectSingleNode(ClassXml.XML_SYSTEMVERSION);
                    }
                }
            }
            catch
            {
                // A missing file, a bad path and malformed XML all end here, so the caller gets
                // the same null as for a missing element and cannot tell these cases apart.
                return null;
            }
            if (xmlFindNode == null) { return null; }
            // An element that exists but is empty returns an empty string, not null.
            return xmlFindNode.InnerText;
        }

        /// <summary>
        /// Returns the text of PLATEVERSION, which sits directly under the PLATEINFO root with no
        /// intermediate level, unlike the system file.
        /// </summary>
        public string PlateFileVersionRead()
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode xmlPlateNode = null;
            XmlNode xmlFindNode = null;

            try
            {
                xmlDoc.Load(this.XmlPath);

                xmlPlateNode = xmlDoc.SelectSingleNode(ClassXml.XML_PLATEINFO);
                if (xmlPlateNode != null)
                {
                    xmlFindNode = xmlPlateNode.SelectSingleNode(ClassXml.XML_PLATEVERSION);
                }
            }
            catch
            {
                return null;
            }
            if (xmlFindNode == null) { return null; }
            return xmlFindNode.InnerText;
        }

        /// <summary>
        /// Replaces the file at XmlPath with a document holding only
        /// SYSTEMINFO/SYSTEM/SYSTEMVERSION set to SystemFileVersion, e.g. 1.09.
        /// </summary>
        public void SystemFileCreate()
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null));
                XmlNode node = xmlDoc.AppendChild(xmlDoc.CreateNode(XmlNodeType.Element, XML_SYSTEMINFO, string.Empty));

                if (node != null)
                {
                    if (node.SelectSingleNode(ClassXml.XML_SYSTEM) == null) { node.AppendChild(xmlDoc.CreateElement(ClassXml.XML_SYSTEM)); }
                    XmlNode xmlInversion = node.SelectSingleNode(ClassXml.XML_SYSTEM);
                    if (xmlInversion.SelectSingleNode(ClassXml.XML_SYSTEMVERSION) == null) { xmlInversion.AppendChild(xmlDoc.CreateElement(ClassXml.XML_SYSTEMVERSION)); }
                    xmlInversion.SelectSingleNode(ClassXml.XML_SYSTEMVERSION).InnerText = SystemFileVersion;
                }
                // Save overwrites any existing file, so settings stored there before are lost.
                // Only XmlException is swallowed, so I/O errors such as a missing directory or a
                // locked file reach the caller.
                xmlDoc.Save(this.XmlPath);
            }
            catch (XmlException)
            { }
        }

        /// <summary>
        /// Replaces the file with a DEVICEINFO root holding one element per device, named from a
        /// fixed prefix joined to the serial, with a single RUNNINGTIME child. Because the file is
        /// rebuilt, it keeps only this one device, and calling DeviceUVFileCreate on the same path
        /// replaces this content.
        /// </summary>
        public void DeviceFileCreate(string DeviceSerial, double runningTime)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null));
                XmlNode node = xmlDoc.AppendChild(xmlDoc.CreateNode(XmlNodeType.Element, XML_DEVICEINFO, string.Empty));

                if (node != null)
                {
                    // Trim removes NUL characters from both ends only, so a serial "A123\0\0"
                    // becomes the prefix plus "A123", while embedded NULs and spaces stay. The
                    // result is used as an XPath expression and as an element name, so it must
                    // form a valid XML name. A null serial throws NullReferenceException, which
                    // the catch below does not handle.
                    string sub = "MuviCyte" + DeviceSerial.Trim(new char[] { '\0' });
                    if (node.SelectSingleNode(sub) == null) { node.AppendChild(xmlDoc.CreateElement(sub)); }
                    XmlNode xmlMap = node.SelectSingleNode(sub);
                    if (xmlMap.SelectSingleNode(ClassXml.XML_RUNNINGTIME) == null) { xmlMap.AppendChild(xmlDoc.CreateElement(ClassXml.XML_RUNNINGTIME)); }
                    XmlNode xmlPath = xmlMap.SelectSingleNode(ClassXml.XML_RUNNINGTIME);
                    // double.ToString uses the current culture, so 12.5 is written as "12,5" under
                    // a comma-decimal culture, and a reader must parse it with the same culture to
                    // get the same number.
                    xmlPath.InnerText = runningTime.ToString();
                    // Appending a node that is already a child moves it to the end of its parent;
                    // here it is already the last child, so the layout stays the same.
                    xmlMap.AppendChild(xmlPath);
                    node.AppendChild(xmlMap);
                }
                xmlDoc.Save(this.XmlPath);
            }
            catch (XmlException)
            { }
        }

        /// <summary>
        /// Works like DeviceFileCreate but writes two children under the device element, the UV
        /// sterilization time and the alarm flag. The whole file is rebuilt, so any RUNNINGTIME
        /// value at the same path is dropped.
        /// </summary>
        public void DeviceUVFileCreate(string DeviceSerial, double runningTime, bool bAlarm)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null));
                XmlNode node = xmlDoc.AppendChild(xmlDoc.CreateNode(XmlNodeType.Element, XML_DEVICEINFO, string.Empty));

                if (node != null)
                {
                    string sub = "MuviCyte" + DeviceSerial.Trim(new char[] { '\0' });
                    if (node.SelectSingleNode(sub) == null) { node.AppendChild(xmlDoc.CreateElement(sub)); }
                    XmlNode xmlMap = node.SelectSingleNode(sub);
                    if (xmlMap.SelectSingleNode(ClassXml.XML_UVSTERILIZATION_TIME) == null) { xmlMap.AppendChild(xmlDoc.CreateElement(ClassXml.XML_UVSTERILIZATION_TIME)); }
                    XmlNode xmlPath = xmlMap.SelectSingleNode(ClassXml.XML_UVSTERILIZATION_TIME);
                    // Formatted with the current culture, the same as the running time.
                    xmlPath.InnerText = runningTime.ToString();
                    xmlMap.AppendChild(xmlPath);
                    if (xmlMap.SelectSingleNode(ClassXml.XML_UVSTERILIZATION_ALARM) == null) { xmlMap.AppendChild(xmlDoc.CreateElement(ClassXml.XML_UVSTERILIZATION_ALARM)); }
                    xmlPath = xmlMap.SelectSingleNode(ClassXml.XML_UVSTERILIZATION_ALARM);
                    // Stored as TRUE or FALSE text, so readers compare against XML_TRUE and
                    // XML_FALSE.
                    xmlPath.InnerText = bAlarm ? XML_TRUE : XML_FALSE;
                    xmlMap.AppendChild(xmlPath);
                    node.AppendChild(xmlMap);
                }
                xmlDoc.Save(this.XmlPath);
            }
            catch (XmlException)
            { }
        }

        /// <summary>
        /// Replaces the file with a PLATEINFO root whose only child is PLATEVERSION set to
        /// PlateFileVersion, so any plate data at the path is discarded.
        /// </summary>
        public void PlateFileCreate()
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null));
                XmlNode node = xmlDoc.AppendChild(xmlDoc.CreateNode(XmlNodeType.Element, XML_PLATEINFO, string.Empty));

                if (node != null)
                {
                    if (node.SelectSingleNode(ClassXml.XML_PLATEVERSION) == null) { node.AppendChild(xmlDoc.CreateElement(ClassXml.XML_PLATEVERSION)); }
                    node.SelectSingleNode(ClassXml.XML_PLATEVERSION).InnerText = PlateFileVersion;
                }
                xmlDoc.Save(this.XmlPath);
            }
            catch (XmlException)
            { }
        }

        /// <summary>
        /// Writes an empty PROJECTINFO root after the declaration, overwriting any existing project
        /// file.
        /// </summary>
        public void ProjectFileCreate()
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null));
                XmlNode node = xmlDoc.AppendChild(xmlDoc.CreateNode(XmlNodeType.Element, XML_PROJECTINFO, string.Empty));
                xmlDoc.Save(this.XmlPath);
            }
            catch (XmlException)
            { }
        }

        /// <summary>
        /// Writes an empty MAPINFO root, first making sure the parent directory of the path exists.
        /// </summary>
        public void MapFileCreate()
        {
            try
            {
                // FileInfo throws on a null or malformed path, and only XmlException is caught
                // below, so that error reaches the caller.
                System.IO.FileInfo fi = new System.IO.FileInfo(this.m_path);
                if (!fi.Directory.Exists)
                {
                    // The 200 ms pause comes after the directory call and before the save; if the
                    // folder is still absent when Save runs, Save throws
                    // DirectoryNotFoundException, which is not caught.
                    ClassFunctions.CreateDirectory(fi.Directory.FullName, false);
                    System.Threading.Thread.Sleep(200);
                }

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null));
                XmlNode node = xmlDoc.AppendChild(xmlDoc.CreateNode(XmlNodeType.Element, XML_MAPINFO, string.Empty));
                xmlDoc.Save(this.XmlPath);
            }
            catch (XmlException)
            { }
        }

        /// <summary>
        /// Starts a language pack file with version LanguagePackVersion, a pack count of 0 and
        /// ENGLISH as the current language. The count of 0 is where LanguagePackAdd starts
        /// numbering, so the first pack added becomes LANGUAGE01.
        /// </summary>
        public void LanguagePackCreate()
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null));
                XmlNode node = xmlDoc.AppendChild(xmlDoc.CreateNode(XmlNodeType.Element, XML_LANGUAGEPACKINFO, string.Empty));

                if (node != null)
                {
                    if (node.SelectSingleNode(ClassXml.XML_LANGUAGEPACKVERSION) == null) { node.AppendChild(xmlDoc.CreateElement(ClassXml.XML_LANGUAGEPACKVERSION)); }
                    node.SelectSingleNode(ClassXml.XML_LANGUAGEPACKVERSION).InnerText = LanguagePackVersion;
                    if (node.SelectSingleNode(ClassXml.XML_LANGUAGEPACKCOUNT) == null) { node.AppendChild(xmlDoc.CreateElement(ClassXml.XML_LANGUAGEPACKCOUNT)); }
                    node.SelectSingleNode(ClassXml.XML_LANGUAGEPACKCOUNT).InnerText = "0";
                    if (node.SelectSingleNode(ClassXml.XML_LANGUAGE) == null) { node.AppendChild(xmlDoc.CreateElement(ClassXml.XML_LANGUAGE)); }
                    // The default current language. LanguagePackAllLanguageRead treats a pack as
                    // current when its CAPTION_LANGUAGE text equals this string exactly, with case
                    // counted.
                    node.SelectSingleNode(ClassXml.XML_LANGUAGE).InnerText = "ENGLISH";
                }
                xmlDoc.Save(this.XmlPath);
            }
            catch (XmlException)
            { }
        }

        /// <summary>
        /// Appends one numbered pack to an existing language pack file and increments its count. It
        /// has no catch, so a missing or malformed file, or a file without the LANGUAGEPACKINFO
        /// root content, is handled as shown here: Load errors throw to the caller.
        /// </summary>
        public void LanguagePackAdd(Dictionary<ClassLanguagePack.KEY, string> Language)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(this.XmlPath);
            XmlNode xmlRootNode = null;
            XmlNode xmlFindNode = null;

            xmlRootNode = xmlDoc.SelectSingleNode(ClassXml.XML_LANGUAGEPACKINFO);

            if (xmlRootNode != null)
            {
                // An element created here has empty text, which int.TryParse rejects, so no pack
                // is added until the count holds a number.
                if (xmlRootNode.SelectSingleNode(ClassXml.XML_LANGUAGEPACKCOUNT) == null) { xmlRootNode.AppendChild(xmlDoc.CreateElement(ClassXml.XML_LANGUAGEPACKCOUNT)); }
                xmlFindNode = xmlRootNode.SelectSingleNode(ClassXml.XML_LANGUAGEPACKCOUNT);

                int count = 0;
                if (xmlFindNode != null && int.TryParse(xmlFindNode.InnerText, out count))
                {
                    // The count is raised before the pack is written, e.g. stored "2" becomes "3"
                    // and the new pack goes to LANGUAGE03.
                    xmlFindNode.InnerText = (count + 1).ToString();
                    if (xmlRootNode.SelectSingleNode(ClassXml.XML_LANGUAGEPACKCOUNT) == null) { xmlRootNode.AppendChild(xmlDoc.CreateElement(ClassXml.XML_LANGUAGEPACKCOUNT)); }
                    xmlFindNode = xmlRootNode.SelectSingleNode(ClassXml.XML_LANGUAGEPACKCOUNT);

                    // The {1:00} format pads to two digits: 1 gives LANGUAGE01 and 12 gives
                    // LANGUAGE12, and 100 gives LANGUAGE100. The reader builds names with the same
                    // format, so the two stay in step.
                    string xml_language = string.Format("{0}{1:00}", ClassXml.XML_LANGUAGE, count + 1);

                    // If the numbered element already exists, for example after the count was
                    // lowered by hand, it is reused. Keys in the dictionary are overwritten and
                    // any other children keep their old text.
                    if (xmlRootNode.SelectSingleNode(xml_language) == null) { xmlRootNode.AppendChild(xmlDoc.CreateElement(xml_language)); }
                    xmlFindNode = xmlRootNode.SelectSingleNode(xml_language);

                    foreach (KeyValuePair<ClassLanguagePack.KEY, string> language in Language)
                    {
                        // Each key's enum name from KEY.ToString() becomes a child element name
                        // under the pack, and its value becomes that element's text.
                        if (xmlFindNode.SelectSingleNode(language.Key.ToString()) == null) 
                        { 
                            xmlFindNode.AppendChild(xmlDoc.CreateElement(language.Key.ToString()));
                        }
                        // A null value in the dictionary throws NullReferenceException here, after
                        // the count has already been raised in memory but before anything is
                        // saved.
                        xmlFindNode.SelectSingleNode(language.Key.ToString()).InnerText = language.Value.ToString();
                    }
                }

                // Moves the node held in xmlFindNode to the last position under the root; after a
                // successful add this is the new pack element, which is already last.
                xmlRootNode.AppendChild(xmlFindNode);
            }

            // The file is saved even when nothing was added, rewriting the same content.
            xmlDoc.Save(this.XmlPath);
        }

        /// <summary>
        /// Returns the LANGUAGEPACKVERSION text under LANGUAGEPACKINFO, or null when the file
        /// cannot be read or the element is absent.
        /// </summary>
        public string LanguagePackVersionRead()
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode xmlLanguagePackNode = null;
            XmlNode xmlFindNode = null;

            try
            {
                xmlDoc.Load(this.XmlPath);

                xmlLanguagePackNode = xmlDoc.SelectSingleNode(ClassXml.XML_LANGUAGEPACKINFO);
                if (xmlLanguagePackNode != null)
                {
                    xmlFindNode = xmlLanguagePackNode.SelectSingleNode(ClassXml.XML_LANGUAGEPACKVERSION);
                }
            }
            catch
            {
                return null;
            }
            if (xmlFindNode == null) { return null; }
            return xmlFindNode.InnerText;
        }

        /// <summary>
        /// Returns the current language name from the unnumbered LANGUAGE element, or null on any
        /// failure.
        /// </summary>
        public string LanguagePackLanguageRead()
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode xmlLanguagePackNode = null;
            XmlNode xmlFindNode = null;

            try
            {
                xmlDoc.Load(this.XmlPath);

                xmlLanguagePackNode = xmlDoc.SelectSingleNode(ClassXml.XML_LANGUAGEPACKINFO);
                if (xmlLanguagePackNode != null)
                {
                    xmlFindNode = xmlLanguagePackNode.SelectSingleNode(ClassXml.XML_LANGUAGE);
                }
                if (xmlFindNode != null) { return xmlFindNode.InnerText; }
            }
            catch
            {
                return null;
            }
            if (xmlFindNode == null) { return null; }
            return xmlFindNode.InnerText;
        }

        /// <summary>
        /// Loads every numbered pack into LanguagePack.LanguagePack keyed by its caption, calls
        /// SetLanguage for the pack whose caption matches the stored current language, and returns
        /// that current language name. It needs LANGUAGEPACKCOUNT to parse as an int and LANGUAGE
        /// to exist before any pack is read.
        /// </summary>
        public string LanguagePackAllLanguageRead(ClassLanguagePack LanguagePack)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode xmlLanguagePackNode = null;
            XmlNode xmlFindNode = null;
            XmlNode xmlFindNodeValue = null;

            try
            {
                xmlDoc.Load(this.XmlPath);

                xmlLanguagePackNode = xmlDoc.SelectSingleNode(ClassXml.XML_LANGUAGEPACKINFO);
                if (xmlLanguagePackNode != null)
                {
                    xmlFindNode = xmlLanguagePackNode.SelectSingleNode(ClassXml.XML_LANGUAGEPACKCOUNT);

                    int count = 0;
                    if (xmlFindNode != null && int.TryParse(xmlFindNode.InnerText, out count))
                    {
                        xmlFindNode = xmlLanguagePackNode.SelectSingleNode(ClassXml.XML_LANGUAGE);
                        if (xmlFindNode != null)
                        {
                             // The current language name is captured before the loop because
                             // xmlFindNode is reused for each pack below.
                             string language = xmlFindNode.InnerText;

                            // Index i from 0 to count-1 maps to LANGUAGE01 through LANGUAGEnn. A
                            // count of 0 or less skips the loop, and a missing numbered element is
                            // skipped without error.
                            for (int i = 0; i < count; i++)
                            {
                                string xml_language = string.Format("{0}{1:00}", ClassXml.XML_LANGUAGE, i + 1);
                                xmlFindNode = xmlLanguagePackNode.SelectSingleNode(xml_language);
                                if (xmlFindNode != null)
                                {
                                    Dictionary<ClassLanguagePack.KEY, string> Language = new Dictionary<ClassLanguagePack.KEY, string>();
                                    bool bSetCurrentLanguage = false;
                                    // KEYS gives the element name to look up for each KEY.
                                    // LanguagePackAdd names elements with KEY.ToString(), so packs
                                    // it wrote are found only when the KEYS values equal the enum
                                    // names. A key with no element is left out of the dictionary.
                                    foreach (KeyValuePair<ClassLanguagePack.KEY, string> key in LanguagePack.KEYS)
                                    {
                                        xmlFindNodeValue = xmlFindNode.SelectSingleNode(key.Value);
                                        if (xmlFindNodeValue != null)
                                        {
                                            string xmlFindNodeValue_Value = xmlFindNodeValue.InnerText;
                                            Language.Add(key.Key, xmlFindNodeValue_Value);

                                            // string.Equals is an ordinal, case-sensitive
                                            // comparison, so "english" does not match a stored
                                            // "ENGLISH".
                                            if (key.Key == ClassLanguagePack.KEY.CAPTION_LANGUAGE && xmlFindNodeValue_Value.Equals(language))
                                            {
                                                bSetCurrentLanguage = true;
                                            }
                                        }
                                    }
                                    // The pack is keyed by its own CAPTION_LANGUAGE text. If a
                                    // pack lacks that element, the indexer throws
                                    // KeyNotFoundException, which the catch turns into null, while
                                    // packs added earlier stay in LanguagePack.
                                    LanguagePack.LanguagePack.Add(Language[ClassLanguagePack.KEY.CAPTION_LANGUAGE], Language);
                                    if (bSetCurrentLanguage)
                                    {
                                        // Runs right after the pack is registered, so the current
                                        // language is always set from a pack already present in
                                        // the collection.
                                        LanguagePack.SetLanguage(Language);
                                    }
                                }
                            }
                            // Points xmlFindNode back at LANGUAGE so that a successful call
                            // returns the current language name.
                            xmlFindNode = xmlLanguagePackNode.SelectSingleNode(ClassXml.XML_LANGUAGE);

                            
                        }
                    }
                }
            }
            catch
            {
                // Any exception returns null without removing the packs already added to
                // LanguagePack.
                return null;
            }
            if (xmlFindNode == null) { return null; }
            return xmlFindNode.InnerText;
        }

        /// <summary>
        /// Sets the stored current language and saves the file, returning true only when the
        /// LANGUAGE element was found and the save succeeded. The name is not checked against the
        /// packs, so an unknown name later makes LanguagePackAllLanguageRead match no pack and skip
        /// SetLanguage.
        /// </summary>
        public bool LanguagePackLanguageChange(string language)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode xmlLanguagePackNode = null;
            XmlNode xmlFindNode = null;

            try
            {
                xmlDoc.Load(this.XmlPath);

                xmlLanguagePackNode = xmlDoc.SelectSingleNode(ClassXml.XML_LANGUAGEPACKINFO);
                if (xmlLanguagePackNode != null)
                {
                    xmlFindNode = xmlLanguagePackNode.SelectSingleNode(ClassXml.XML_LANGUAGE);
                    if (xmlFindNode != null)
                    {
                        xmlFindNode.InnerText = language;
                        // Re-appending moves LANGUAGE to the end of the root's children; the
                        // content is unchanged, but its position in the file shifts.
                        xmlLanguagePackNode.AppendChild(xmlFindNode);
                    }
                }
                // The save also runs when LANGUAGE is missing, in which case the method still
                // returns false.
                xmlDoc.Save(this.XmlPath);
            }
            catch
            {
                return false;
            }
            if (xmlFindNode == null) { return false; }
            return true;
        }

        /// <summary>
        /// Returns an element owned by xmlDoc but not yet attached to any parent, so the caller
        /// must append it for it to be saved.
        /// </summary>
        protected XmlNode CreateNode(XmlDocument xmlDoc, string name, string innerXml)
        {
            XmlElement element = xmlDoc.CreateElement(string.Empty, name, string.Empty);
            // InnerText stores the string as text, so '<' or '&' is escaped on save. The element
            // is created with no namespace.
            element.InnerText = innerXml;
            return element;
        }

        /// <summary>
        /// Writes the camera values of four channels as attributes under
        /// SYSTEMINFO/SYSTEM/CAMERASET in an existing system file, creating any missing SYSTEM,
        /// CAMERASET or channel elements. It has no catch, so a missing or malformed file throws
        /// from Load, and write errors throw from Save.
        /// </summary>
        public void AddCameraValue(PREVIEWMODEINFO previewinfo)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(this.XmlPath);

            XmlNode xmlRootNode = xmlDoc.DocumentElement;
            XmlNode xmlSystemInfoNode = null;
            XmlNode xmlCameraSetNode = null;
            XmlNode xmlFindNode = null;
            // The root must be SYSTEMINFO; otherwise nothing is changed, but the file is still
            // saved at the end.
            xmlRootNode = xmlDoc.SelectSingleNode(ClassXml.XML_SYSTEMINFO);
            if (xmlRootNode != null)
            {
                if (xmlRootNode.SelectSingleNode(ClassXml.XML_SYSTEM) == null)
                {
                    System.Xml.XmlElement xmlSystemElement = xmlDoc.CreateElement(ClassXml.XML_SYSTEM);
                    xmlRootNode.AppendChild(xmlSystemElement);
                    xmlSystemElement = null;
                }
                xmlSystemInfoNode = xmlRootNode.SelectSingleNode(ClassXml.XML_SYSTEM);

                if (xmlSystemInfoNode.SelectSingleNode(ClassXml.XML_CAMERASET) == null)
                {
                    System.Xml.XmlElement xmlCameraSetElement = xmlDoc.CreateElement(ClassXml.XML_CAMERASET);
                    xmlSystemInfoNode.AppendChild(xmlCameraSetElement);
                    xmlCameraSetElement = null;
                }
                xmlCameraSetNode = xmlSystemInfoNode.SelectSingleNode(ClassXml.XML_CAMERASET);

                // Integers 0 to 3 are cast to Global.CHANNEL and named by GetChannelXmlString, so
                // this bound and the enum have to agree on the channels written.
                for (int i = 0; i <= 3; i++)
                {
                    if (xmlCameraSetNode.SelectSingleNode(ClassFunctions.GetChannelXmlString((Global.CHANNEL)i)) == null)
                    {
                        System.Xml.XmlElement xmlCameraSetElement2 = xmlDoc.CreateElement(ClassFunctions.GetChannelXmlString((Global.CHANNEL)i));
                        xmlCameraSetNode.AppendChild(xmlCameraSetElement2);
                        xmlCameraSetElement2 = null;
                    }
                    xmlFindNode = xmlCameraSetNode.SelectSingleNode(ClassFunctions.GetChannelXmlString((Global.CHANNEL)i));

                    // Each attribute is created only when absent and then overwritten, so any
                    // other attributes on the channel element are kept.
                    if (xmlFindNode.Attributes[XML_EXPOSURE] == null)
                    {
                        System.Xml.XmlAttribute XmlAttribute = xmlDoc.CreateAttribute(XML_EXPOSURE);
                        xmlFindNode.Attributes.Append(XmlAttribute);
                    }
                    // string.Format("{0}") uses the current culture, so non-integer values are
                    // written with that culture's decimal separator.
                    xmlFindNode.Attributes[XML_EXPOSURE].Value = string.Format("{0}", previewinfo.CameraValue((Global.CHANNEL)i).EXPOSURE);

                    if (xmlFindNode.Attributes[XML_GAIN] == null)
                    {
                        System.Xml.XmlAttribute XmlAttribute = xmlDoc.CreateAttribute(XML_GAIN);
                        xmlFindNode.Attributes.Append(XmlAttribute);
                    }
                    xmlFindNode.Attributes[XML_GAIN].Value = string.Format("{0}", previewinfo.CameraValue((Global.CHANNEL)i).GAIN);

                    if (xmlFindNode.Attributes[XML_POWER] == null)
                    {
                        System.Xml.XmlAttribute XmlAttribute = xmlDoc.CreateAttribute(XML_POWER);
                        xmlFindNode.Attributes.Append(XmlAttribute);
                    }
                    xmlFindNode.Attributes[XML_POWER].Value = string.Format("{0}", previewinfo.CameraValue((Global.CHANNEL)i).LEDPOWER);

                    if (xmlFindNode.Attributes[XML_EXPOSURE_N] == null)
                    {
                        System.Xml.XmlAttribute XmlAttribute = xmlDoc.CreateAttribute(XML_EXPOSURE_N);
                        xmlFindNode.Attributes.Append(XmlAttribute);
                    }
                    xmlFindNode.Attributes[XML_EXPOSURE_N].Value = string.Format("{0}", previewinfo.CameraValue((Global.CHANNEL)i).EXPOSURE_N);

                    if (xmlFindNode.Attributes[XML_EXPOSURE_S] == null)
                    {
                        System.Xml.XmlAttribute XmlAttribute = xmlDoc.CreateAttribute(XML_EXPOSURE_S);
                        xmlFindNode.Attributes.Append(XmlAttribute);
                    }
                    xmlFindNode.Attributes[XML_EXPOSURE_S].Value = string.Format("{0}", previewinfo.CameraValue((Global.CHANNEL)i).EXPOSURE_S);

                    if (xmlFindNode.Attributes[XML_EXPOSURE_SS] == null)
                    {
                        System.Xml.XmlAttribute XmlAttribute = xmlDoc.CreateAttribute(XML_EXPOSURE_SS);
                        xmlFindNode.Attributes.Append(XmlAttribute);
                    }
                    xmlFindNode.Attributes[XML_EXPOSURE_SS].Value = string.Format("{0}", previewinfo.CameraValue((Global.CHANNEL)i).EXPOSURE_SS);

                    // Re-appending moves each channel element to the end, so after the loop the
                    // four channels sit in order 0 to 3 after any other CAMERASET children.
                    xmlCameraSetNode.AppendChild(xmlFindNode);
                }
                // These appends likewise move CAMERASET to the end of SYSTEM and SYSTEM to the end
                // of SYSTEMINFO, so sibling order in the file can change on each save while the
                // values stay the same.
                xmlSystemInfoNode.AppendChild(xmlCameraSetNode);
                xmlRootNode.AppendChild(xmlSystemInfoNode);
            }

            xmlDoc.Save(this.XmlPath);
        }
        #endregion
    }
}

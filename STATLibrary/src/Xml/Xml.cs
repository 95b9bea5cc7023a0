/*
 * Stores instrument settings, plate geometry, project setups, time-lapse image counters,
 * confluence results and version details as XML files at XmlPath, and uses the name constants for
 * every element and attribute. The create methods write a new file that holds its root element.
 * The methods that read or update a file expect that root: each one loads the whole file with
 * XmlResolver cleared, finds or creates the elements it needs, changes them and saves.
 * SetProjectInfo builds a project file that LoadProjectInfo, the time-lapse accessors and the
 * confluence methods later read or update in place. Wells are named by row letter and two-digit
 * column, or by P number for the FLUIDIGM types, and the loaders rebuild the same names to find
 * them. GetVesselStringByType, GetVesselTypeByString and GetChannelXmlString turn enum values into
 * the names both sides use, the three project updaters share the m_bWriteXML busy flag, and three
 * readers open the file with FileShare.ReadWrite.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;

namespace Xml
{
    /// <summary>
    /// Each instance works on the one file at XmlPath. Every method loads the file, reads or
    /// changes it, and saves it, so nothing is cached between calls and the last save wins.
    /// </summary>
    [Serializable]
    /// <summary>
    /// XML Data Class
    /// </summary>
    public class Xml
    {
        #region < Use Declare >
        /// <summary>
        /// These version strings are written into new files. The read methods return the stored
        /// text, and the setters never update it.
        /// </summary>
        public const string SystemFileVersion = "1.09";
        public const string MapFileVersion = "1.00";
        /// <summary>
        /// PlateFileCreate stores this text in PLATEVERSION, and PlateFileVersionRead returns
        /// whatever text the file holds. A caller comparing the two strings therefore compares
        /// text, not numbers, so "1.04" and "1.040" count as different.
        /// </summary>
        public const string PlateFileVersion = "1.04";
        public const string ProjectFileVersion = "1.00";
        /// <summary>
        /// LanguagePackCreate writes this into LANGUAGEPACKVERSION, next to a LANGUAGEPACKCOUNT of
        /// "0" and a LANGUAGE of ENGLISH. The text is stored exactly as declared, with all three
        /// fractional digits.
        /// </summary>
        public const string LanguagePackVersion = "1.009";

        ////////////////////////////////////////////////////////////////////
        // S1. USING XML NODE
        public const string XML_LANGUAGEPACKINFO = "LANGUAGEPACKINFO";
        /// <summary>
        /// These three names are the children LanguagePackCreate appends under the LANGUAGEPACKINFO
        /// root, in the order version, count, language.
        /// </summary>
        public const string XML_LANGUAGEPACKVERSION = "LANGUAGEPACKVERSION";
        public const string XML_LANGUAGEPACKCOUNT = "LANGUAGEPACKCOUNT";
        public const string XML_LANGUAGE = "LANGUAGE";

        /// <summary>
        /// MapFileCreate writes MAPINFO as the root of a map file and adds no children beneath it.
        /// </summary>
        public const string XML_MAPINFO = "MAPINFO";
        public const string XML_MAPLOADPOINT = "MAPLOADPOINT";

        /// <summary>
        /// Element and attribute names are matched exactly and case-sensitively by SelectSingleNode
        /// and the Attributes indexer. Changing the quoted text of any constant here stops existing
        /// files from being found, while renaming only the C# identifier leaves the files readable.
        /// </summary>
        public const string XML_MAPRESOLUTION = "MAPRESOLUTION";
        public const string XML_SUBMAPRESOLUTION = "SUBMAPRESOLUTION";
        public const string XML_CAMERARESOLUTION = "CAMERARESOLUTION";
        public const string XML_VIEWRESOLUTION = "VIEWRESOLUTION";
        public const string XML_STAGELOADPOINT = "STAGELOADPOINT";
        public const string XML_WELLDISTANCE = "WELLDISTANCE";
        public const string XML_DIVIDE = "DIVIDE";
        public const string XML_DIVIDEX = "DIVIDEX";
        public const string XML_DIVIDEY = "DIVIDEY";
        public const string XML_MAPCOMPLETEPOINT = "MAPCOMPLETEPOINT";
        public const string XML_WIDTH = "WIDTH";
        public const string XML_HEIGHT = "HEIGHT";

        /// <summary>
        /// PROJECTINFO is the project root. SetProjectInfo appends PROJECT, PLATE, MODEINFO, STAGE,
        /// WELLINFO, CHANNEL, TIMELAPSE, SCANINFO, CONFLUENCEINFO and REALMOVIEINFO under it, in
        /// that order, and LoadProjectInfo looks each of them up by name.
        /// </summary>
        public const string XML_PROJECTINFO = "PROJECTINFO";
        public const string XML_PROJECT = "PROJECT";
        public const string XML_NAME = "NAME";
        public const string XML_PATH = "PATH";
        public const string XML_TIME = "TIME";
        /// <summary>
        /// PLATE in a project file holds only a VESSELTYPE element whose text is the enum member
        /// name. Plate files instead use the VESSELTYPE... strings below as element names.
        /// </summary>
        public const string XML_PLATE = "PLATE";
        public const string XML_VESSELTYPE = "VESSELTYPE";
        /// <summary>
        /// MODEINFO holds MODE, whose text is one of IMAGEMODE, SCANMODE or TIMELAPSEMODE, and
        /// OPTION, which groups the Z-stack and focus settings.
        /// </summary>
        public const string XML_MODEINFO = "MODEINFO";
        public const string XML_MODE = "MODE";
        public const string XML_OPTION = "OPTION";
        /// <summary>
        /// The Z-stack values are attributes on a single ZSTACK element. Each focus flag after it
        /// is a separate element whose text is TRUE or FALSE, and a missing flag element reads as
        /// false.
        /// </summary>
        public const string XML_ZSTACK = "ZSTACK";
        public const string XML_ZSTACKRANGE = "ZSTACKRANGE";
        public const string XML_ZSTACKDEPTH = "ZSTACKDEPTH";
        public const string XML_ZSTACKMETHOD = "ZSTACKMETHOD";
        public const string XML_MANUALFOCUS = "MANUALFOCUS";
        public const string XML_AUTOFOCUS = "AUTOFOCUS";
        public const string XML_ALLAF = "ALLAF";
		public const string XML_ALLCYCLEAF = "ALLCYCLEAF";
		public const string XML_CHANNELFOCUS = "CHANNELFOCUS";
        public const string XML_EXTENDEDAF = "EXTENDEDAF";
        public const string XML_QUICKAF = "QUICKAF";
        public const string XML_WOUNDCALIBRATION = "WOUNDCALIBRATION";

        /// <summary>
        /// These mode strings are stored as text and compared exactly on load. Changing their text
        /// makes existing project files keep the mode that ProjectInfo's constructor set.
        /// </summary>
        public const string XML_IMAGEMODE = "IMAGEMODE";
        public const string XML_SCANMODE = "SCANMODE";
        public const string XML_TIMELAPSEMODE = "TIMELAPSEMODE";
        /// <summary>
        /// WELL is the grid container inside CONFLUENCEINFO. WELLINFO is the container used at the
        /// project root and under TIMELAPSE. Each carries X and Y attributes holding the grid sizes
        /// nX and nY.
        /// </summary>
        public const string XML_WELL = "WELL";
        public const string XML_X = "X";
        public const string XML_Y = "Y";
        public const string XML_Z = "Z";
        /// <summary>
        /// SetProjectInfo writes WELLINDEX and MOVEINDEX on each project POINT. LoadProjectInfo
        /// reads MOVEINDEX back but recomputes the well index from its loop position instead of
        /// reading WELLINDEX.
        /// </summary>
        public const string XML_WELLINDEX = "WELLINDEX";
        public const string XML_MOVEINDEX = "MOVEINDEX";
        public const string XML_WELLINFO = "WELLINFO";
        public const string XML_WELLPOINT = "WELLPOINT";
        public const string XML_POINTINFO = "POINTINFO";
        /// <summary>
        /// Loaders compare against TRUE exactly, so any other text, including "true" in lower case,
        /// reads as false.
        /// </summary>
        public const string XML_TRUE = "TRUE";
        public const string XML_FALSE = "FALSE";
        /// <summary>
        /// Point elements are POINT joined directly to a number with no separator, so point 12 is
        /// the element POINT12.
        /// </summary>
        public const string XML_POINT = "POINT";
        public const string XML_NUMBER = "NUMBER";
        public const string XML_NONE = "0";

        /// <summary>
        /// The four channel names come from GetChannelXmlString. They serve as element names under
        /// CHANNEL and CAMERASET, and as attribute names on time-lapse and confluence points.
        /// </summary>
        public const string XML_CHANNEL = "CHANNEL";
        public const string XML_BRIGHT = "BRIGHT";
        public const string XML_GFP = "GFP";
        public const string XML_RFP = "RFP";
        public const string XML_DAPI = "DAPI";

        /// <summary>
        /// TOTALTIME, ELAPSETIME and INTERVAL are text children of TIMELAPSE, and all three are
        /// required and read with int.Parse on load.
        /// </summary>
        public const string XML_TIMELAPSE = "TIMELAPSE";
        public const string XML_TOTALTIME = "TOTALTIME";
        public const string XML_ELAPSETIME = "ELAPSETIME";
        public const string XML_INTERVAL = "INTERVAL";

        /// <summary>
        /// Scan settings are text children of SCANINFO. OVERLAP is required on load, and a missing
        /// OVERLAP makes LoadProjectInfo return false.
        /// </summary>
        public const string XML_SCANINFO = "SCANINFO";
        public const string XML_NSCAN = "NSCAN";
        public const string XML_NSCANX = "NSCANX";
        public const string XML_NSCANY = "NSCANY";
        public const string XML_OVERLAP = "OVERLAP";

        /// <summary>
        /// The whole REALMOVIEINFO block is optional on load. Without it, recording is off and the
        /// other recording values keep ProjectInfo's initial values.
        /// </summary>
        public const string XML_REALMOVIEINFO = "REALMOVIEINFO";
        public const string XML_RECORDTIME = "RECORDTIME";
        public const string XML_RECORDFPS = "RECORDFPS";
        public const string XML_ENCODEFPS = "ENCODEFPS";

        /// <summary>
        /// In the file these elements are named SENSITIVITY and BACKGROUNDLEVEL, not
        /// CONFLUENCESENSITIVITY, so the quoted text is what files must match.
        /// </summary>
        public const string XML_CONFLUENCEINFO = "CONFLUENCEINFO";
        public const string XML_WOUNDHEALING = "WOUNDHEALING";
        public const string XML_USED = "USED";
        public const string XML_VALUE = "VALUE";
        public const string XML_CONFLUENCESENSITIVITY = "SENSITIVITY";
        public const string XML_CONFLUENCEBACKGROUNDLEVEL = "BACKGROUNDLEVEL";

        /// <summary>
        /// SetProjectInfo writes these five as text children of PROJECT. The loader reads
        /// IMAGEWIDTH, IMAGEHEIGHT and IMAGEFORMAT back, and leaves VIEWWIDTH and VIEWHEIGHT
        /// unread.
        /// </summary>
        public const string XML_VIEWWIDTH = "VIEWWIDTH";
        public const string XML_VIEWHEIGHT = "VIEWHEIGHT";
        public const string XML_IMAGEFORMAT = "IMAGEFORMAT";
        public const string XML_IMAGEWIDTH = "IMAGEWIDTH";
        public const string XML_IMAGEHEIGHT = "IMAGEHEIGHT";

        /// <summary>
        /// SYSTEMINFO is the system-file root and holds SYSTEM, which holds SYSTEMVERSION.
        /// PLATEVERSION, by contrast, sits directly under the PLATEINFO root of a plate file.
        /// </summary>
        public const string XML_SYSTEMINFO = "SYSTEMINFO";
        public const string XML_SYSTEM = "SYSTEM";
        public const string XML_SYSTEMVERSION = "SYSTEMVERSION";
        public const string XML_PLATEVERSION = "PLATEVERSION";

        /// <summary>
        /// LoadProjectInfo reads only CAMERASET, EXPOSURE, BRIGHTNESS and LEDPOWER from this group.
        /// Each channel element under CAMERASET carries those three attributes.
        /// </summary>
        public const string XML_CAMERASET = "CAMERASET";
        public const string XML_EXPOSURE = "EXPOSURE";
        public const string XML_BRIGHTNESS = "BRIGHTNESS";
        public const string XML_LEDPOWER = "LEDPOWER";
        public const string XML_DPHASE = "DPHASE";
        public const string XML_EXPOSURE_N = "EXPOSURE_N";
        public const string XML_EXPOSURE_S = "EXPOSURE_S";
        public const string XML_EXPOSURE_SS = "EXPOSURE_SS";
        public const string XML_GAIN = "GAIN";
        public const string XML_POWER = "POWER";

        /// <summary>
        /// In system files STAGE sits under SYSTEM and holds the stage settings. In project files
        /// SetProjectInfo writes a separate STAGE directly under PROJECTINFO with the zero point,
        /// scales and lens.
        /// </summary>
        public const string XML_STAGE = "STAGE";
        public const string XML_ZEROPOINT = "ZEROPOINT";
        public const string XML_INITPOINT_USE = "INITPOINT_USE";
        /// <summary>
        /// ZAXISMEMORY, like VERSIONCHECK and INITPOINT_USE, keeps its setting in a USED attribute
        /// whose value is TRUE or FALSE.
        /// </summary>
        public const string XML_ZAXISMEMORY = "ZAXISMEMORY";
        /// <summary>
        /// DATABASEPATH holds the data path as element text directly under SYSTEM.
        /// </summary>
        public const string XML_DATABASEPATH = "DATABASEPATH";
        public const string XML_MATCHING = "MATCHING";
        /// <summary>
        /// XML_COMPAREINTERVAL has the same text as XML_INTERVAL, so a lookup with either constant
        /// finds the same element name.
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
        /// <summary>
        /// SCALEX04, SCALEX10 and SCALEX20 each hold one X and Y pair per lens. SetSystemScale and
        /// SetDistanceInfo write them in system files, and SetProjectInfo writes them in project
        /// files.
        /// </summary>
        public const string XML_SCALEX04 = "SCALEX04";
        public const string XML_SCALEX10 = "SCALEX10";
        public const string XML_SCALEX20 = "SCALEX20";
        public const string XML_LENS = "LENS";
        public const string XML_COMPORT = "COMPORT";
        /// <summary>
        /// X4, X10 and X20 are the only lens strings. A magnification outside these three has no
        /// text here, so the writers leave the value as it was or empty.
        /// </summary>
        public const string XML_LENS_X4 = "X4";
        public const string XML_LENS_X10 = "X10";
        public const string XML_LENS_X20 = "X20";
        public const string XML_MAGNIFICATION = "MAGNIFICATION";

        /// <summary>
        /// PLATEINFO is the plate-file root. PlateFileCreate writes it, and AddPlateInfo,
        /// SetPlateInfo and LoadPlateInfo require it.
        /// </summary>
        public const string XML_PLATEINFO = "PLATEINFO";
        /// <summary>
        /// Vendor elements are named "VENDER" plus a 1-based number.
        /// </summary>
        public const string XML_PLATEVENDERINFO = "VENDER";
        public const string XML_VESSELTYPE_UNKNOWN = "UNKNOWN";
        /// <summary>
        /// GetVesselStringByType maps each vessel type to one of these strings. Plate files use
        /// them as element names under a vendor, and system files use them as VESSELTYPE text.
        /// </summary>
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
        /// <summary>
        /// Each vessel element in a plate file carries eight attributes: two offsets, two spacings,
        /// two up radii and two bottom radii. The bottom radii are stored under the names RADIUSX
        /// and RADIUSY.
        /// </summary>
        public const string XML_COLUMNOFFSET = "COLUMNOFFSET";
        public const string XML_ROWOFFSET = "ROWOFFSET";
        public const string XML_SPACING = "SPACING";
        public const string XML_UPRADIUS = "UPRADIUS";
        public const string XML_BOTTOMRADIUS = "RADIUS";
        public const string XML_SPACINGX = "SPACINGX";
        public const string XML_SPACINGY = "SPACINGY";
        public const string XML_UPRADIUSX = "UPRADIUSX";
        public const string XML_BOTTOMRADIUSX = "RADIUSX";
        public const string XML_UPRADIUSY = "UPRADIUSY";
        public const string XML_BOTTOMRADIUSY = "RADIUSY";

        /// <summary>
        /// VERSIONCHECK keeps TRUE or FALSE in its USED attribute. MOUSEMODE keeps NORMAL or
        /// INVERSE in its MOUSETYPE attribute.
        /// </summary>
        public const string XML_VERSIONCHECK = "VERSIONCHECK";
        public const string XML_MOUSEMODE = "MOUSEMODE";
        public const string XML_MOUSETYPE = "MOUSETYPE";
        public const string XML_MOUSENORMAL = "NORMAL";
        public const string XML_MOUSEINVERSE = "INVERSE";
        /// <summary>
        /// LoadSystemVersionInfo reads this layout: a VERSIONINFO root holding INFO, with numbered
        /// INFOn children. The three software, firmware and library children of an INFOn each carry
        /// VERSION and FILENAME attributes.
        /// </summary>
        public const string XML_VERSIONINFO = "VERSIONINFO";
        public const string XML_INFO = "INFO";
        public const string XML_SOFTWARE = "SOFTWARE";
        public const string XML_FIRMWARE = "FIRMWARE";
        public const string XML_LUMENERA_API_DLL = "LUMENERA_API_DLL";
        public const string XML_VERSION = "VERSION";
        public const string XML_FILENAME = "FILENAME";

        // End S1.
        ////////////////////////////////////////////////////////////////////      
        #endregion

        //////////////////////////////////////////////////////////////////////
        // 2. Member Variable
        private string m_path = null;
        /// <summary>
        /// The flag is per instance, so two instances on the same file do not see each other's
        /// flag.
        /// </summary>
        public bool m_bWriteXML = false;


        //- Constructor
        public Xml()
        {
        }

        /// <summary>
        /// Only stores the path, and nothing is opened or checked here. A bad path shows up only
        /// when a later method loads or saves. With the parameterless constructor, XmlPath stays
        /// null until the property is set, and the file methods fail until then.
        /// </summary>
        public Xml(string path)
        {
            m_path = path;
        }

        //- Property
        public string XmlPath
        {
            get { return m_path; }
            // Setting a new path redirects every later call. No document is cached, so nothing
            // read from the old file carries over.
            set { m_path = value; }
        }

        /// <summary>
        /// Returns null when the file is missing, is not valid XML, or lacks SYSTEMINFO, SYSTEM or
        /// SYSTEMVERSION. A missing parent makes the next SelectSingleNode call throw, and the
        /// catch turns every error into null. Otherwise it returns the stored text, for example
        /// "1.09" from SystemFileCreate.
        /// </summary>
        public string SystemFileVersionRead()
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities.
            doc.XmlResolver = null;
            XmlNode infoNode = null;
            XmlNode systemNode = null;
            XmlNode versionNode = null;
            XmlNode stageNode = null;
            XmlNode subStageNode = null;

            try
            {
                // Load parses the whole file to read one value. Any I/O or parse error here is
                // caught below as well and also gives null.
                doc.Load(XmlPath);
                // A bare name selected from the document matches only the root element, so
                // SYSTEMINFO must be the document element for this to find it.
                infoNode = doc.SelectSingleNode(XML_SYSTEMINFO);
                systemNode = infoNode.SelectSingleNode(XML_SYSTEM);
                versionNode = systemNode.SelectSingleNode(XML_SYSTEMVERSION);
            }
            catch
            {
                return null;
            }

            // versionNode can be null here only when SYSTEMINFO and SYSTEM exist but have no
            // SYSTEMVERSION child.
            if (versionNode == null)
                return null;
            else
                return versionNode.InnerText;
        }

        /// <summary>
        /// Same rules as SystemFileVersionRead, for PLATEINFO and PLATEVERSION.
        /// </summary>
        public string PlateFileVersionRead()
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            XmlNode infoNode = null;
            XmlNode systemNode = null;
            XmlNode versionNode = null;
            XmlNode stageNode = null;
            XmlNode subStageNode = null;

            try
            {
                doc.Load(XmlPath);
                // The same root rule applies: PLATEINFO must be the document element, or infoNode
                // is null and the next call throws into the catch.
                infoNode = doc.SelectSingleNode(XML_PLATEINFO);
                // PLATEVERSION is a direct child of the root. There is no SYSTEM level between
                // them as there is in system files.
                versionNode = infoNode.SelectSingleNode(XML_PLATEVERSION);
            }
            catch
            {
                return null;
            }

            if (versionNode == null)
                return null;
            else
                return versionNode.InnerText;
        }

        #region < Create XML File >

        /// <summary>
        /// Writes a new file, replacing any file at XmlPath, that holds only SYSTEMINFO, SYSTEM and
        /// SYSTEMVERSION. Only XmlException is caught. I/O errors such as a missing folder or
        /// denied write access reach the caller.
        /// </summary>
        public void SystemFileCreate()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // Save writes the file in the encoding named in this declaration, so the file is
                // UTF-8 and non-ASCII text such as paths is kept.
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", "UTF-8", null));

                // The root is created with an empty namespace, so it stays unqualified and matches
                // the bare names that the readers select.
                XmlNode infoNode = doc.AppendChild(doc.CreateNode(XmlNodeType.Element, XML_SYSTEMINFO, string.Empty));
                // On a freshly made root these lookups always find nothing, so each element is
                // created exactly once.
                if (infoNode.SelectSingleNode(XML_SYSTEM) == null) infoNode.AppendChild(doc.CreateElement(XML_SYSTEM));
                XmlNode systemNode = infoNode.SelectSingleNode(XML_SYSTEM);
                if (systemNode.SelectSingleNode(XML_SYSTEMVERSION) == null) systemNode.AppendChild(doc.CreateElement(XML_SYSTEMVERSION));
                XmlNode versionNode = systemNode.SelectSingleNode(XML_SYSTEMVERSION);
                // Only the version is stored. The stage settings and data path appear later, when
                // the setters create SYSTEM and STAGE as needed.
                versionNode.InnerText = SystemFileVersion;
                // Save replaces the file completely, so calling this on an existing system file
                // drops every setting it held.
                doc.Save(XmlPath);

            }
            catch (XmlException)
            {
                return;
            }
        }

        /// <summary>
        /// Replaces any file at XmlPath with PLATEINFO and PLATEVERSION. I/O errors reach the
        /// caller.
        /// </summary>
        public void PlateFileCreate()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", "UTF-8", null));

                // PLATEINFO becomes the root. The VENDER container and the vendor elements are
                // added later by AddPlateInfo or SetPlateInfo.
                XmlNode infoNode = doc.AppendChild(doc.CreateNode(XmlNodeType.Element, XML_PLATEINFO, string.Empty));
                if (infoNode.SelectSingleNode(XML_PLATEVERSION) == null) infoNode.AppendChild(doc.CreateElement(XML_PLATEVERSION));
                XmlNode versionNode = infoNode.SelectSingleNode(XML_PLATEVERSION);
                // PlateFileVersionRead returns this text until the file is recreated, because none
                // of the plate setters touch PLATEVERSION.
                versionNode.InnerText = PlateFileVersion;
                // Overwrites any existing plate file, so every stored vendor and vessel geometry
                // is lost.
                doc.Save(XmlPath);

            }
            catch (XmlException)
            {
                return;
            }
        }

        /// <summary>
        /// Writes an empty PROJECTINFO root for SetProjectInfo to fill.
        /// </summary>
        public void ProjectFileCreate()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", "UTF-8", null));
                // The root is left empty. LoadProjectInfo on such a file returns false, because
                // the missing PROJECT element makes the first lookup under it throw inside its
                // try.
                doc.AppendChild(doc.CreateNode(XmlNodeType.Element, XML_PROJECTINFO, string.Empty));

                // Replaces any existing project file. Running this on a finished project discards
                // its points, time-lapse counters and confluence data.
                doc.Save(XmlPath);

            }
            catch (XmlException)
            {
                return;
            }
        }

        /// <summary>
        /// Writes the declaration and an empty MAPINFO root, replacing any file at XmlPath. As in
        /// the other create methods, only XmlException is caught, so I/O errors reach the caller.
        /// </summary>
        public void MapFileCreate()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", "UTF-8", null));

                doc.AppendChild(doc.CreateNode(XmlNodeType.Element, XML_MAPINFO, string.Empty));

                doc.Save(XmlPath);

            }
            catch (XmlException)
            {
                return;
            }
        }

        /// <summary>
        /// Writes the version, a count of "0" and the language ENGLISH.
        /// </summary>
        public void LanguagePackCreate()
        {
            XmlDocument doc;
            XmlNode infoNode;
            XmlNode versionNode;
            XmlNode competeNode;
            XmlNode languageNode;
            try
            {
                doc = new XmlDocument();
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", "UTF-8", null));
                // The root is new, so each of the three lookups below finds nothing and creates
                // its element exactly once.
                infoNode = doc.AppendChild(doc.CreateNode(XmlNodeType.Element, XML_LANGUAGEPACKINFO, string.Empty));
                if (infoNode.SelectSingleNode(XML_LANGUAGEPACKVERSION) == null) infoNode.AppendChild(doc.CreateElement(XML_LANGUAGEPACKVERSION));
                versionNode = infoNode.SelectSingleNode(XML_LANGUAGEPACKVERSION);
                versionNode.InnerText = LanguagePackVersion;

                if (infoNode.SelectSingleNode(XML_LANGUAGEPACKCOUNT) == null) infoNode.AppendChild(doc.CreateElement(XML_LANGUAGEPACKCOUNT));
                competeNode = infoNode.SelectSingleNode(XML_LANGUAGEPACKCOUNT);
                // The count is stored as the text "0". No language entries are listed beyond the
                // single LANGUAGE value.
                competeNode.InnerText = "0";
                if (infoNode.SelectSingleNode(XML_LANGUAGE) == null) infoNode.AppendChild(doc.CreateElement(XML_LANGUAGE));
                languageNode = infoNode.SelectSingleNode(XML_LANGUAGE);
                // ENGLISH is stored as plain text. It is compared nowhere in this class, so any
                // reader of the language pack decides how to interpret it.
                languageNode.InnerText = "ENGLISH";

                // Overwrites an existing language pack, so any count or language it held is
                // replaced by these defaults.
                doc.Save(XmlPath);
            }
            catch (XmlException)
            {
                return;
            }
        }
        #endregion

        #region < Create Node >

        /// <summary>
        /// innerXml is stored as text and escaped on save, not parsed as markup. A value containing
        /// '&lt;' or '&amp;', such as a folder named "A&amp;B", is kept as written.
        /// </summary>
        protected XmlNode CreateNode(XmlDocument xmlDoc, string name, string innerXml)
        {
            // The empty namespace URI keeps the element unqualified, so SelectSingleNode with a
            // bare name finds it again after a save and reload.
            XmlNode node = xmlDoc.CreateElement(string.Empty, name, string.Empty);
            node.InnerText = innerXml;
            return node;
        }
        #endregion

        #region < System XML File >

        /// <summary>
        /// Every system setter follows this pattern: load the whole file, create SYSTEM and STAGE
        /// if missing, set one value, save. The file must exist with a SYSTEMINFO root, as
        /// SystemFileCreate writes it. Otherwise Load or the first SelectSingleNode call throws,
        /// and nothing is caught. SYSTEMVERSION is not touched.
        /// </summary>
        public void SetSystemSetting(Information.MAGNIFICATION magnification, Information.VESSELTYPE vessel)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            // Load throws FileNotFoundException when the system file has not been created yet, and
            // the exception reaches the caller.
            doc.Load(XmlPath);

            XmlNode infoNode = null;
            XmlNode systemNode = null;
            XmlNode stageNode = null;
            XmlNode setNode = null;

            infoNode = doc.SelectSingleNode(XML_SYSTEMINFO);
            // SYSTEM and STAGE are created on demand. A file that holds only the version gains its
            // stage section on the first setter call.
            if (infoNode.SelectSingleNode(XML_SYSTEM) == null) infoNode.AppendChild(doc.CreateElement(XML_SYSTEM));
            systemNode = infoNode.SelectSingleNode(XML_SYSTEM);
            if (systemNode.SelectSingleNode(XML_STAGE) == null) systemNode.AppendChild(doc.CreateElement(XML_STAGE));
            stageNode = systemNode.SelectSingleNode(XML_STAGE);

            // MAGNIFICATION is element text here, while project files keep the lens in a
            // MAGNIFICATION attribute on LENS.
            if (stageNode.SelectSingleNode(XML_MAGNIFICATION) == null) stageNode.AppendChild(doc.CreateElement(XML_MAGNIFICATION));
            setNode = stageNode.SelectSingleNode(XML_MAGNIFICATION);
            // Any other magnification keeps the previous text.
            if (magnification == Information.MAGNIFICATION.X4) setNode.InnerText = XML_LENS_X4;
            else if (magnification == Information.MAGNIFICATION.X10) setNode.InnerText = XML_LENS_X10;
            else if (magnification == Information.MAGNIFICATION.X20) setNode.InnerText = XML_LENS_X20;

            // AppendChild on a node that is already a child moves it to the end. The element stays
            // single but ends up last among STAGE's children.
            stageNode.AppendChild(setNode);

            if (stageNode.SelectSingleNode(XML_VESSELTYPE) == null) stageNode.AppendChild(doc.CreateElement(XML_VESSELTYPE));
            setNode = stageNode.SelectSingleNode(XML_VESSELTYPE);
            // System files use the VESSELTYPE... strings. An unknown type stores "UNKNOWN", which
            // GetVesselTypeByString maps to NONE.
            setNode.InnerText = GetVesselStringByType(vessel);
            stageNode.AppendChild(setNode);

            // stageNode and systemNode are already in the tree, so these two calls only move them
            // to the end of their parents. The content is unchanged, and nothing is duplicated.
            systemNode.AppendChild(stageNode);
            infoNode.AppendChild(systemNode);

            // The whole document is written back, including every setting this call did not touch.
            doc.Save(XmlPath);
        }

        public void SetSystemVersionCheck(bool bUse)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(XmlPath);

            XmlNode infoNode = null;
            XmlNode systemNode = null;
            XmlNode stageNode = null;
            XmlNode setNode = null;

            infoNode = doc.SelectSingleNode(XML_SYSTEMINFO);
            if (infoNode.SelectSingleNode(XML_SYSTEM) == null) infoNode.AppendChild(doc.CreateElement(XML_SYSTEM));
            systemNode = infoNode.SelectSingleNode(XML_SYSTEM);
            if (systemNode.SelectSingleNode(XML_STAGE) == null) systemNode.AppendChild(doc.CreateElement(XML_STAGE));
            stageNode = systemNode.SelectSingleNode(XML_STAGE);

            if (stageNode.SelectSingleNode(XML_VERSIONCHECK) == null) stageNode.AppendChild(doc.CreateElement(XML_VERSIONCHECK));
            setNode = stageNode.SelectSingleNode(XML_VERSIONCHECK);
            // The value lives in a USED attribute, not in element text. Project-file flags such as
            // MANUALFOCUS, by contrast, use element text.
            if (setNode.Attributes[XML_USED] == null) setNode.Attributes.Append(doc.CreateAttribute(XML_USED));
            // Booleans are stored as "TRUE" or "FALSE".
            setNode.Attributes[XML_USED].Value = bUse ? XML_TRUE : XML_FALSE;
            stageNode.AppendChild(setNode);

            systemNode.AppendChild(stageNode);
            infoNode.AppendChild(systemNode);

            doc.Save(XmlPath);
        }

        public void SetSystemMouseType(bool bType)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(XmlPath);

            XmlNode infoNode = null;
            XmlNode systemNode = null;
            XmlNode stageNode = null;
            XmlNode setNode = null;

            infoNode = doc.SelectSingleNode(XML_SYSTEMINFO);
            if (infoNode.SelectSingleNode(XML_SYSTEM) == null) infoNode.AppendChild(doc.CreateElement(XML_SYSTEM));
            systemNode = infoNode.SelectSingleNode(XML_SYSTEM);
            if (systemNode.SelectSingleNode(XML_STAGE) == null) systemNode.AppendChild(doc.CreateElement(XML_STAGE));
            stageNode = systemNode.SelectSingleNode(XML_STAGE);

            if (stageNode.SelectSingleNode(XML_MOUSEMODE) == null) stageNode.AppendChild(doc.CreateElement(XML_MOUSEMODE));
            setNode = stageNode.SelectSingleNode(XML_MOUSEMODE);
            // Unlike VERSIONCHECK, which stores TRUE or FALSE, this setting is stored as one of
            // two words, NORMAL or INVERSE.
            if (setNode.Attributes[XML_MOUSETYPE] == null) setNode.Attributes.Append(doc.CreateAttribute(XML_MOUSETYPE));
            // true stores INVERSE and false stores NORMAL.
            setNode.Attributes[XML_MOUSETYPE].Value = bType ? XML_MOUSEINVERSE : XML_MOUSENORMAL;
            stageNode.AppendChild(setNode);

            systemNode.AppendChild(stageNode);
            infoNode.AppendChild(systemNode);

            doc.Save(XmlPath);
        }

        public void SetSystemComName(string comname)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(XmlPath);

            XmlNode infoNode = null;
            XmlNode systemNode = null;
            XmlNode stageNode = null;
            XmlNode setNode = null;

            infoNode = doc.SelectSingleNode(XML_SYSTEMINFO);
            if (infoNode.SelectSingleNode(XML_SYSTEM) == null) infoNode.AppendChild(doc.CreateElement(XML_SYSTEM));
            systemNode = infoNode.SelectSingleNode(XML_SYSTEM);
            if (systemNode.SelectSingleNode(XML_STAGE) == null) systemNode.AppendChild(doc.CreateElement(XML_STAGE));
            stageNode = systemNode.SelectSingleNode(XML_STAGE);

            if (stageNode.SelectSingleNode(XML_COMPORT) == null) stageNode.AppendChild(doc.CreateElement(XML_COMPORT));
            setNode = stageNode.SelectSingleNode(XML_COMPORT);

            if (setNode.Attributes[XML_NAME] == null) setNode.Attributes.Append(doc.CreateAttribute(XML_NAME));
            // The port name is stored as given. No check is made that the port exists or that the
            // text is non-empty.
            setNode.Attributes[XML_NAME].Value = comname;

            stageNode.AppendChild(setNode);

            systemNode.AppendChild(stageNode);
            infoNode.AppendChild(systemNode);

            doc.Save(XmlPath);
        }

        public void SetSystemZeroPoint(Point ZeroPoint)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(XmlPath);

            XmlNode infoNode = null;
            XmlNode systemNode = null;
            XmlNode stageNode = null;
            XmlNode setNode = null;

            infoNode = doc.SelectSingleNode(XML_SYSTEMINFO);
            if (infoNode.SelectSingleNode(XML_SYSTEM) == null) infoNode.AppendChild(doc.CreateElement(XML_SYSTEM));
            systemNode = infoNode.SelectSingleNode(XML_SYSTEM);
            if (systemNode.SelectSingleNode(XML_STAGE) == null) systemNode.AppendChild(doc.CreateElement(XML_STAGE));
            stageNode = systemNode.SelectSingleNode(XML_STAGE);

            if (stageNode.SelectSingleNode(XML_ZEROPOINT) == null) stageNode.AppendChild(doc.CreateElement(XML_ZEROPOINT));
            // ZEROPOINT keeps the point as two attributes. Point(120, -35) is written as X="120"
            // and Y="-35".
            setNode = stageNode.SelectSingleNode(XML_ZEROPOINT);
            if (setNode.Attributes[XML_X] == null) setNode.Attributes.Append(doc.CreateAttribute(XML_X));
            setNode.Attributes[XML_X].Value = string.Format("{0}", ZeroPoint.X);
            if (setNode.Attributes[XML_Y] == null) setNode.Attributes.Append(doc.CreateAttribute(XML_Y));
            setNode.Attributes[XML_Y].Value = string.Format("{0}", ZeroPoint.Y);

            stageNode.AppendChild(setNode);

            systemNode.AppendChild(stageNode);
            infoNode.AppendChild(systemNode);

            doc.Save(XmlPath);
        }

        public void SetSystemScale(Size ScaleX04, Size ScaleX10, Size ScaleX20)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(XmlPath);

            XmlNode infoNode = null;
            XmlNode systemNode = null;
            XmlNode stageNode = null;
            XmlNode setNode = null;

            infoNode = doc.SelectSingleNode(XML_SYSTEMINFO);
            if (infoNode.SelectSingleNode(XML_SYSTEM) == null) infoNode.AppendChild(doc.CreateElement(XML_SYSTEM));
            systemNode = infoNode.SelectSingleNode(XML_SYSTEM);
            if (systemNode.SelectSingleNode(XML_STAGE) == null) systemNode.AppendChild(doc.CreateElement(XML_STAGE));
            stageNode = systemNode.SelectSingleNode(XML_STAGE);

            // Each lens has its own element with X and Y attributes. Missing elements are created
            // here in the order 04, 10, 20.
            if (stageNode.SelectSingleNode(XML_SCALEX04) == null) stageNode.AppendChild(doc.CreateElement(XML_SCALEX04));
            setNode = stageNode.SelectSingleNode(XML_SCALEX04);
            if (setNode.Attributes[XML_X] == null) setNode.Attributes.Append(doc.CreateAttribute(XML_X));
            // Size.Width goes to X and Height goes to Y.
            setNode.Attributes[XML_X].Value = string.Format("{0}", ScaleX04.Width);
            if (setNode.Attributes[XML_Y] == null) setNode.Attributes.Append(doc.CreateAttribute(XML_Y));
            setNode.Attributes[XML_Y].Value = string.Format("{0}", ScaleX04.Height);
            // Each scale element is moved to the end after it is written, so after this call the
            // three sit last in STAGE in the order 04, 10, 20.
            stageNode.AppendChild(setNode);

            if (stageNode.SelectSingleNode(XML_SCALEX10) == null) stageNode.AppendChild(doc.CreateElement(XML_SCALEX10));
            setNode = stageNode.SelectSingleNode(XML_SCALEX10);
            if (setNode.Attributes[XML_X] == null) setNode.Attributes.Append(doc.CreateAttribute(XML_X));
            setNode.Attributes[XML_X].Value = string.Format("{0}", ScaleX10.Width);
            if (setNode.Attributes[XML_Y] == null) setNode.Attributes.Append(doc.CreateAttribute(XML_Y));
            setNode.Attributes[XML_Y].Value = string.Format("{0}", ScaleX10.Height);
            stageNode.AppendChild(setNode);

            if (stageNode.SelectSingleNode(XML_SCALEX20) == null) stageNode.AppendChild(doc.CreateElement(XML_SCALEX20));
            setNode = stageNode.SelectSingleNode(XML_SCALEX20);
            if (setNode.Attributes[XML_X] == null) setNode.Attributes.Append(doc.CreateAttribute(XML_X));
            setNode.Attributes[XML_X].Value = string.Format("{0}", ScaleX20.Width);
            if (setNode.Attributes[XML_Y] == null) setNode.Attributes.Append(doc.CreateAttribute(XML_Y));
            setNode.Attributes[XML_Y].Value = string.Format("{0}", ScaleX20.Height);
            stageNode.AppendChild(setNode);

            systemNode.AppendChild(stageNode);
            infoNode.AppendChild(systemNode);

            doc.Save(XmlPath);
        }

        public void SetSystemZaxisMemory(bool bZaxisMemory)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(XmlPath);

            XmlNode infoNode = null;
            XmlNode systemNode = null;
            XmlNode stageNode = null;
            XmlNode setNode = null;

            infoNode = doc.SelectSingleNode(XML_SYSTEMINFO);
            if (infoNode.SelectSingleNode(XML_SYSTEM) == null) infoNode.AppendChild(doc.CreateElement(XML_SYSTEM));
            systemNode = infoNode.SelectSingleNode(XML_SYSTEM);
            if (systemNode.SelectSingleNode(XML_STAGE) == null) systemNode.AppendChild(doc.CreateElement(XML_STAGE));
            stageNode = systemNode.SelectSingleNode(XML_STAGE);

            if (stageNode.SelectSingleNode(XML_ZAXISMEMORY) == null) stageNode.AppendChild(doc.CreateElement(XML_ZAXISMEMORY));
            setNode = stageNode.SelectSingleNode(XML_ZAXISMEMORY);
            // This follows the same USED-attribute pattern as VERSIONCHECK, on its own ZAXISMEMORY
            // element.
            if (setNode.Attributes[XML_USED] == null) setNode.Attributes.Append(doc.CreateAttribute(XML_USED));
            setNode.Attributes[XML_USED].Value = bZaxisMemory ? XML_TRUE : XML_FALSE;
            stageNode.AppendChild(setNode);

            systemNode.AppendChild(stageNode);
            infoNode.AppendChild(systemNode);

            doc.Save(XmlPath);
        }

        public void SetSystemDatapath(string datapath)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(XmlPath);

            XmlNode infoNode = null;
            XmlNode systemNode = null;
            XmlNode setNode = null;

            infoNode = doc.SelectSingleNode(XML_SYSTEMINFO);
            if (infoNode.SelectSingleNode(XML_SYSTEM) == null) infoNode.AppendChild(doc.CreateElement(XML_SYSTEM));
            // SYSTEM is created if missing, but STAGE is not, because this value does not live
            // under it.
            systemNode = infoNode.SelectSingleNode(XML_SYSTEM);


            // DATABASEPATH sits directly under SYSTEM, not under STAGE like the other settings.
            if (systemNode.SelectSingleNode(XML_DATABASEPATH) == null) systemNode.AppendChild(doc.CreateElement(XML_DATABASEPATH));
            setNode = systemNode.SelectSingleNode(XML_DATABASEPATH);
            // The path is stored as element text, so characters such as '&' are escaped on save
            // and come back unchanged through InnerText.
            setNode.InnerText = datapath;

            // DATABASEPATH is already a child of SYSTEM, so this only moves it to the end of
            // SYSTEM's children.
            systemNode.AppendChild(setNode);
            infoNode.AppendChild(systemNode);

            doc.Save(XmlPath);
        }
        #endregion

        #region < Plate XML File >
        /// <summary>
        /// Writes vendors as VENDER1, VENDER2 and so on, with NUMBER set to the list count.
        /// Existing elements are updated, not removed. Vendors past the new count, and vessel types
        /// no longer in a vendor's list, stay in the file. LoadPlateInfo reads only up to NUMBER.
        /// </summary>
        public void AddPlateInfo(List<Vessel.PlateInfo> PlateInfos)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            // The plate file must already exist with a PLATEINFO root. Load throws otherwise, and
            // nothing is caught.
            doc.Load(XmlPath);

            XmlNode infoNode = null;
            XmlNode venderNode = null;
            XmlNode setNode = null;

            // A missing PLATEINFO root leaves infoNode null, and the next call throws
            // NullReferenceException.
            infoNode = doc.SelectSingleNode(XML_PLATEINFO);
            if (infoNode.SelectSingleNode(XML_PLATEVENDERINFO) == null) infoNode.AppendChild(doc.CreateElement(XML_PLATEVENDERINFO));
            venderNode = infoNode.SelectSingleNode(XML_PLATEVENDERINFO);
            // NUMBER sits on the single VENDER container, and the vendors are its children
            // VENDER1, VENDER2 and so on. Three vendors write NUMBER="3".
            if (venderNode.Attributes[XML_NUMBER] == null) venderNode.Attributes.Append(doc.CreateAttribute(XML_NUMBER));
            venderNode.Attributes[XML_NUMBER].Value = string.Format("{0}", PlateInfos.Count);


            for (int i = 0; i < PlateInfos.Count; i++)
            {
                // The suffix is 1-based, so index 0 becomes VENDER1.
                string element = XML_PLATEVENDERINFO + string.Format("{0}", i + 1);
                if (venderNode.SelectSingleNode(element) == null) venderNode.AppendChild(doc.CreateElement(element));
                setNode = venderNode.SelectSingleNode(element);
                Vessel.PlateInfo pInfo = PlateInfos[i];

                if (setNode.Attributes[XML_NAME] == null) setNode.Attributes.Append(doc.CreateAttribute(XML_NAME));
                // The vendor name is an attribute. Writing a list with a different name at the
                // same position renames that vendor and keeps its vessel elements.
                setNode.Attributes[XML_NAME].Value = pInfo.Vender;

                // A vendor with an empty PlateList gets only its NAME attribute, plus any vessel
                // elements left from earlier writes.
                foreach (Vessel.PlateInfo.Plate p in pInfo.PlateList)
                {
                    // The vessel element is named by GetVesselStringByType. Two plates of the same
                    // type in one vendor share one element, and the later plate's values remain.
                    string element2 = GetVesselStringByType(p.VesselType);
                    if (setNode.SelectSingleNode(element2) == null) setNode.AppendChild(doc.CreateElement(element2));

                    XmlNode plateInfoNode = setNode.SelectSingleNode(element2);

                    if (plateInfoNode.Attributes[XML_COLUMNOFFSET] == null) plateInfoNode.Attributes.Append(doc.CreateAttribute(XML_COLUMNOFFSET));
                    // The Point offset is split: X goes to COLUMNOFFSET and Y goes to ROWOFFSET.
                    // LoadPlateInfo rebuilds the Point in the same order.
                    plateInfoNode.Attributes[XML_COLUMNOFFSET].Value = string.Format("{0}", p.m_OffSet.X);
                    if (plateInfoNode.Attributes[XML_ROWOFFSET] == null) plateInfoNode.Attributes.Append(doc.CreateAttribute(XML_ROWOFFSET));
                    plateInfoNode.Attributes[XML_ROWOFFSET].Value = string.Format("{0}", p.m_OffSet.Y);

                    if (plateInfoNode.Attributes[XML_SPACINGX] == null) plateInfoNode.Attributes.Append(doc.CreateAttribute(XML_SPACINGX));
                    // Spacing is written with its fraction and read back as a double.
                    plateInfoNode.Attributes[XML_SPACINGX].Value = string.Format("{0}", p.m_SpacingX);
                    if (plateInfoNode.Attributes[XML_SPACINGY] == null) plateInfoNode.Attributes.Append(doc.CreateAttribute(XML_SPACINGY));
                    plateInfoNode.Attributes[XML_SPACINGY].Value = string.Format("{0}", p.m_SpacingY);

                    if (plateInfoNode.Attributes[XML_UPRADIUSX] == null) plateInfoNode.Attributes.Append(doc.CreateAttribute(XML_UPRADIUSX));
                    // Up and bottom radii are stored per axis, which makes four radius attributes
                    // per vessel element, all read back with int.Parse.
                    plateInfoNode.Attributes[XML_UPRADIUSX].Value = string.Format("{0}", p.m_UpRadiusX);
                    if (plateInfoNode.Attributes[XML_BOTTOMRADIUSX] == null) plateInfoNode.Attributes.Append(doc.CreateAttribute(XML_BOTTOMRADIUSX));
                    plateInfoNode.Attributes[XML_BOTTOMRADIUSX].Value = string.Format("{0}", p.m_RadiusX);

                    if (plateInfoNode.Attributes[XML_UPRADIUSY] == null) plateInfoNode.Attributes.Append(doc.CreateAttribute(XML_UPRADIUSY));
                    plateInfoNode.Attributes[XML_UPRADIUSY].Value = string.Format("{0}", p.m_UpRadiusY);
                    if (plateInfoNode.Attributes[XML_BOTTOMRADIUSY] == null) plateInfoNode.Attributes.Append(doc.CreateAttribute(XML_BOTTOMRADIUSY));
                    plateInfoNode.Attributes[XML_BOTTOMRADIUSY].Value = string.Format("{0}", p.m_RadiusY);

                    // The vessel element is moved to the end of its vendor, so the last plate
                    // written in this loop ends up last.
                    setNode.AppendChild(plateInfoNode);
                }
                // Each vendor is moved to the end of VENDER, so after the loop VENDER1 to VENDERn
                // sit last and in order, after any leftover vendors.
                venderNode.AppendChild(setNode);
            }

            // VENDER is already under the root, so this only moves it to the end of PLATEINFO.
            infoNode.AppendChild(venderNode);

            // Only the list given here is written. A single failing attribute write leaves the
            // file on disk untouched, because Save runs last.
            doc.Save(XmlPath);
        }

        /// <summary>
        /// Writes into the same SCALEX04, SCALEX10 and SCALEX20 elements as SetSystemScale, picking
        /// one by magnification.
        /// </summary>
        public void SetDistanceInfo(Size distance, Information.MAGNIFICATION magnification)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            // This expects a system file with a SYSTEMINFO root, like the other system setters,
            // even though it sits among the plate methods.
            doc.Load(XmlPath);

            XmlNode infoNode = null;
            XmlNode systemNode = null;
            XmlNode stageNode = null;
            XmlNode setNode = null;

            infoNode = doc.SelectSingleNode(XML_SYSTEMINFO);
            if (infoNode.SelectSingleNode(XML_SYSTEM) == null) infoNode.AppendChild(doc.CreateElement(XML_SYSTEM));
            systemNode = infoNode.SelectSingleNode(XML_SYSTEM);
            if (systemNode.SelectSingleNode(XML_STAGE) == null) systemNode.AppendChild(doc.CreateElement(XML_STAGE));
            stageNode = systemNode.SelectSingleNode(XML_STAGE);

            // Only the element for the chosen lens is looked up or created. The other two scales
            // stay as they were.
            if (magnification == Information.MAGNIFICATION.X4)
            {
                if (stageNode.SelectSingleNode(XML_SCALEX04) == null) stageNode.AppendChild(doc.CreateElement(XML_SCALEX04));
                setNode = stageNode.SelectSingleNode(XML_SCALEX04);
            }
            else if (magnification == Information.MAGNIFICATION.X10)
            {
                if (stageNode.SelectSingleNode(XML_SCALEX10) == null) stageNode.AppendChild(doc.CreateElement(XML_SCALEX10));
                setNode = stageNode.SelectSingleNode(XML_SCALEX10);
            }
            else if (magnification == Information.MAGNIFICATION.X20)
            {
                if (stageNode.SelectSingleNode(XML_SCALEX20) == null) stageNode.AppendChild(doc.CreateElement(XML_SCALEX20));
                setNode = stageNode.SelectSingleNode(XML_SCALEX20);
            }

            // Only the three lens values select a node. For any other value setNode stays null and
            // no attribute is written.
            if (setNode != null)
            {
                if (setNode.Attributes[XML_X] == null) setNode.Attributes.Append(doc.CreateAttribute(XML_X));
                // Width goes to X and Height goes to Y. Size(320, 240) with X10 writes X="320" and
                // Y="240" on SCALEX10.
                setNode.Attributes[XML_X].Value = string.Format("{0}", distance.Width);
                if (setNode.Attributes[XML_Y] == null) setNode.Attributes.Append(doc.CreateAttribute(XML_Y));
                setNode.Attributes[XML_Y].Value = string.Format("{0}", distance.Height);
            }

            stageNode.AppendChild(setNode);

            systemNode.AppendChild(stageNode);
            infoNode.AppendChild(systemNode);

            doc.Save(XmlPath);
        }


        public void SetInitPositionUse(bool bUse)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(XmlPath);

            XmlNode infoNode = null;
            XmlNode systemNode = null;
            XmlNode stageNode = null;
            XmlNode setNode = null;

            infoNode = doc.SelectSingleNode(XML_SYSTEMINFO);
            if (infoNode.SelectSingleNode(XML_SYSTEM) == null) infoNode.AppendChild(doc.CreateElement(XML_SYSTEM));
            systemNode = infoNode.SelectSingleNode(XML_SYSTEM);
            if (systemNode.SelectSingleNode(XML_STAGE) == null) systemNode.AppendChild(doc.CreateElement(XML_STAGE));
            stageNode = systemNode.SelectSingleNode(XML_STAGE);

            if (stageNode.SelectSingleNode(XML_INITPOINT_USE) == null) stageNode.AppendChild(doc.CreateElement(XML_INITPOINT_USE));
            setNode = stageNode.SelectSingleNode(XML_INITPOINT_USE);
            if (setNode.Attributes[XML_USED] == null) setNode.Attributes.Append(doc.CreateAttribute(XML_USED));
            // INITPOINT_USE follows the same USED-attribute pattern as VERSIONCHECK and
            // ZAXISMEMORY.
            setNode.Attributes[XML_USED].Value = bUse ? XML_TRUE : XML_FALSE;
            stageNode.AppendChild(setNode);

            systemNode.AppendChild(stageNode);
            infoNode.AppendChild(systemNode);

            doc.Save(XmlPath);
        }

        /// <summary>
        /// no is 0-based. Only the first plate in PlateList whose type equals setType is written.
        /// If none matches, only the vendor name changes. NUMBER is not updated, so a vendor
        /// written at or past NUMBER is saved but not loaded by LoadPlateInfo.
        /// </summary>
        public void SetPlateInfo(Vessel.PlateInfo PlateInfo, int no, Information.VESSELTYPE setType)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(XmlPath);

            XmlNode infoNode = null;
            XmlNode venderNode = null;
            XmlNode setNode = null;

            infoNode = doc.SelectSingleNode(XML_PLATEINFO);
            if (infoNode.SelectSingleNode(XML_PLATEVENDERINFO) == null) infoNode.AppendChild(doc.CreateElement(XML_PLATEVENDERINFO));
            // The VENDER container is created when missing, but its NUMBER attribute is neither
            // created nor changed here.
            venderNode = infoNode.SelectSingleNode(XML_PLATEVENDERINFO);

            // The element name adds one to no, so no = 2 writes VENDER3.
            string element = XML_PLATEVENDERINFO + string.Format("{0}", no + 1);
            if (venderNode.SelectSingleNode(element) == null) venderNode.AppendChild(doc.CreateElement(element));
            setNode = venderNode.SelectSingleNode(element);

            if (setNode.Attributes[XML_NAME] == null) setNode.Attributes.Append(doc.CreateAttribute(XML_NAME));
            // The vendor name is overwritten whether or not a plate of setType is found below.
            setNode.Attributes[XML_NAME].Value = PlateInfo.Vender;


            foreach (Vessel.PlateInfo.Plate p in PlateInfo.PlateList)
            {
                // Matching is by enum value. With setType NONE, a NONE plate matches and is
                // written under an element named UNKNOWN.
                if (p.VesselType == setType)
                {
                    string element2 = GetVesselStringByType(setType);
                    if (setNode.SelectSingleNode(element2) == null) setNode.AppendChild(doc.CreateElement(element2));

                    XmlNode plateInfoNode = setNode.SelectSingleNode(element2);

                    if (plateInfoNode.Attributes[XML_COLUMNOFFSET] == null) plateInfoNode.Attributes.Append(doc.CreateAttribute(XML_COLUMNOFFSET));
                    plateInfoNode.Attributes[XML_COLUMNOFFSET].Value = string.Format("{0}", p.m_OffSet.X);
                    if (plateInfoNode.Attributes[XML_ROWOFFSET] == null) plateInfoNode.Attributes.Append(doc.CreateAttribute(XML_ROWOFFSET));
                    plateInfoNode.Attributes[XML_ROWOFFSET].Value = string.Format("{0}", p.m_OffSet.Y);

                    if (plateInfoNode.Attributes[XML_SPACINGX] == null) plateInfoNode.Attributes.Append(doc.CreateAttribute(XML_SPACINGX));
                    plateInfoNode.Attributes[XML_SPACINGX].Value = string.Format("{0}", p.m_SpacingX);
                    if (plateInfoNode.Attributes[XML_SPACINGY] == null) plateInfoNode.Attributes.Append(doc.CreateAttribute(XML_SPACINGY));
                    plateInfoNode.Attributes[XML_SPACINGY].Value = string.Format("{0}", p.m_SpacingY);

                    if (plateInfoNode.Attributes[XML_UPRADIUSX] == null) plateInfoNode.Attributes.Append(doc.CreateAttribute(XML_UPRADIUSX));
                    plateInfoNode.Attributes[XML_UPRADIUSX].Value = string.Format("{0}", p.m_UpRadiusX);
                    if (plateInfoNode.Attributes[XML_BOTTOMRADIUSX] == null) plateInfoNode.Attributes.Append(doc.CreateAttribute(XML_BOTTOMRADIUSX));
                    plateInfoNode.Attributes[XML_BOTTOMRADIUSX].Value = string.Format("{0}", p.m_RadiusX);

                    if (plateInfoNode.Attributes[XML_UPRADIUSY] == null) plateInfoNode.Attributes.Append(doc.CreateAttribute(XML_UPRADIUSY));
                    plateInfoNode.Attributes[XML_UPRADIUSY].Value = string.Format("{0}", p.m_UpRadiusY);
                    if (plateInfoNode.Attributes[XML_BOTTOMRADIUSY] == null) plateInfoNode.Attributes.Append(doc.CreateAttribute(XML_BOTTOMRADIUSY));
                    plateInfoNode.Attributes[XML_BOTTOMRADIUSY].Value = string.Format("{0}", p.m_RadiusY);

                    setNode.AppendChild(plateInfoNode);
                    break;
                }
            }

            // The vendor element is already under VENDER, so this only moves it to the end.
            venderNode.AppendChild(setNode);

            infoNode.AppendChild(venderNode);

            // Only this vendor's name and the one matching vessel element change. The rest of the
            // plate file is saved as it was loaded.
            doc.Save(XmlPath);


        }

        /// <summary>
        /// Clears the list first, then reads NUMBER vendors and skips missing VENDER elements. A
        /// missing PLATEINFO, VENDER or NUMBER, or a bad number, throws, because nothing is caught.
        /// Whenever the method returns, it returns true.
        /// </summary>
        public bool LoadPlateInfo(ref List<Vessel.PlateInfo> PlateInfos)
        {
            // The list is cleared before Load, so when the method throws the caller's list is left
            // empty, not with its old contents.
            PlateInfos.Clear();
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(XmlPath);

            XmlNode infoNode = null;
            XmlNode venderNode = null;
            XmlNode venderChildNode = null;
            XmlNode plateInfoSetNode = null;

            infoNode = doc.SelectSingleNode(XML_PLATEINFO);
            venderNode = infoNode.SelectSingleNode(XML_PLATEVENDERINFO);

            // int.Parse throws on a missing or non-numeric NUMBER. A NUMBER of 0 loads no vendors
            // and returns true with an empty list.
            int nVenderCount = int.Parse(venderNode.Attributes[XML_NUMBER].Value);
            for (int i = 0; i < nVenderCount; i++)
            {
                string element = XML_PLATEVENDERINFO + string.Format("{0}", i + 1);
                venderChildNode = venderNode.SelectSingleNode(element);
                if (venderChildNode == null)
                    continue;

                Vessel.PlateInfo pInfo = new Vessel.PlateInfo();
                // NAME is required on each vendor element that exists, and a missing NAME throws.
                pInfo.Vender = venderChildNode.Attributes[XML_NAME].Value;

                // PlateList is created only when the new PlateInfo left it null, and then cleared,
                // so each vendor starts with no plates.
                if (pInfo.PlateList == null) pInfo.PlateList = new List<Vessel.PlateInfo.Plate>();
                pInfo.PlateList.Clear();

                // Plates are added in this fixed order, whatever their order in the file. Each
                // element present must carry all eight attributes, or the load throws. Vessel
                // types not listed here are never loaded.
                plateInfoSetNode = venderChildNode.SelectSingleNode(XML_VESSELTYPE6);
                // The Plate constructor receives the type, Point(COLUMNOFFSET, ROWOFFSET),
                // SPACINGX, SPACINGY, UPRADIUSX, RADIUSX, UPRADIUSY and RADIUSY, in that order.
                // Spacing uses double.Parse and the rest use int.Parse.
                if (plateInfoSetNode != null) pInfo.PlateList.Add(new Vessel.PlateInfo.Plate(Information.VESSELTYPE.WELL6, new Point(int.Parse(plateInfoSetNode.Attributes[XML_COLUMNOFFSET].Value), int.Parse(plateInfoSetNode.Attributes[XML_ROWOFFSET].Value)), double.Parse(plateInfoSetNode.Attributes[XML_SPACINGX].Value), double.Parse(plateInfoSetNode.Attributes[XML_SPACINGY].Value), int.Parse(plateInfoSetNode.Attributes[XML_UPRADIUSX].Value), int.Parse(plateInfoSetNode.Attributes[XML_BOTTOMRADIUSX].Value), int.Parse(plateInfoSetNode.Attributes[XML_UPRADIUSY].Value), int.Parse(plateInfoSetNode.Attributes[XML_BOTTOMRADIUSY].Value)));

                plateInfoSetNode = venderChildNode.SelectSingleNode(XML_VESSELTYPE12);
                if (plateInfoSetNode != null) pInfo.PlateList.Add(new Vessel.PlateInfo.Plate(Information.VESSELTYPE.WELL12, new Point(int.Parse(plateInfoSetNode.Attributes[XML_COLUMNOFFSET].Value), int.Parse(plateInfoSetNode.Attributes[XML_ROWOFFSET].Value)), double.Parse(plateInfoSetNode.Attributes[XML_SPACINGX].Value), double.Parse(plateInfoSetNode.Attributes[XML_SPACINGY].Value), int.Parse(plateInfoSetNode.Attributes[XML_UPRADIUSX].Value), int.Parse(plateInfoSetNode.Attributes[XML_BOTTOMRADIUSX].Value), int.Parse(plateInfoSetNode.Attributes[XML_UPRADIUSY].Value), int.Parse(plateInfoSetNode.Attributes[XML_BOTTOMRADIUSY].Value)));

                plateInfoSetNode = venderChildNode.SelectSingleNode(XML_VESSELTYPE24);
                if (plateInfoSetNode != null) pInfo.PlateList.Add(new Vessel.PlateInfo.Plate(Information.VESSELTYPE.WELL24, new Point(int.Parse(plateInfoSetNode.Attributes[XML_COLUMNOFFSET].Value), int.Parse(plateInfoSetNode.Attributes[XML_ROWOFFSET].Value)), double.Parse(plateInfoSetNode.Attributes[XML_SPACINGX].Value), double.Parse(plateInfoSetNode.Attributes[XML_SPACINGY].Value), int.Parse(plateInfoSetNode.Attributes[XML_UPRADIUSX].Value), int.Parse(plateInfoSetNode.Attributes[XML_BOTTOMRADIUSX].Value), int.Parse(plateInfoSetNode.Attributes[XML_UPRADIUSY].Value), int.Parse(plateInfoSetNode.Attributes[XML_BOTTOMRADIUSY].Value)));

                plateInfoSetNode = venderChildNode.SelectSingleNode(XML_VESSELTYPE48);
                if (plateInfoSetNode != null) pInfo.PlateList.Add(new Vessel.PlateInfo.Plate(Information.VESSELTYPE.WELL48, new Point(int.Parse(plateInfoSetNode.Attributes[XML_COLUMNOFFSET].Value), int.Parse(plateInfoSetNode.Attributes[XML_ROWOFFSET].Value)), double.Parse(plateInfoSetNode.Attributes[XML_SPACINGX].Value), double.Parse(plateInfoSetNode.Attributes[XML_SPACINGY].Value), int.Parse(plateInfoSetNode.Attributes[XML_UPRADIUSX].Value), int.Parse(plateInfoSetNode.Attributes[XML_BOTTOMRADIUSX].Value), int.Parse(plateInfoSetNode.Attributes[XML_UPRADIUSY].Value), int.Parse(plateInfoSetNode.Attributes[XML_BOTTOMRADIUSY].Value)));

                plateInfoSetNode = venderChildNode.SelectSingleNode(XML_VESSELTYPE96);
                if (plateInfoSetNode != null) pInfo.PlateList.Add(new Vessel.PlateInfo.Plate(Information.VESSELTYPE.WELL96, new Point(int.Parse(plateInfoSetNode.Attributes[XML_COLUMNOFFSET].Value), int.Parse(plateInfoSetNode.Attributes[XML_ROWOFFSET].Value)), double.Parse(plateInfoSetNode.Attributes[XML_SPACINGX].Value), double.Parse(plateInfoSetNode.Attributes[XML_SPACINGY].Value), int.Parse(plateInfoSetNode.Attributes[XML_UPRADIUSX].Value), int.Parse(plateInfoSetNode.Attributes[XML_BOTTOMRADIUSX].Value), int.Parse(plateInfoSetNode.Attributes[XML_UPRADIUSY].Value), int.Parse(plateInfoSetNode.Attributes[XML_BOTTOMRADIUSY].Value)));

                plateInfoSetNode = venderChildNode.SelectSingleNode(XML_VESSELTYPE384);
                if (plateInfoSetNode != null) pInfo.PlateList.Add(new Vessel.PlateInfo.Plate(Information.VESSELTYPE.WELL384, new Point(int.Parse(plateInfoSetNode.Attributes[XML_COLUMNOFFSET].Value), int.Parse(plateInfoSetNode.Attributes[XML_ROWOFFSET].Value)), double.Parse(plateInfoSetNode.Attributes[XML_SPACINGX].Value), double.Parse(plateInfoSetNode.Attributes[XML_SPACINGY].Value), int.Parse(plateInfoSetNode.Attributes[XML_UPRADIUSX].Value), int.Parse(plateInfoSetNode.Attributes[XML_BOTTOMRADIUSX].Value), int.Parse(plateInfoSetNode.Attributes[XML_UPRADIUSY].Value), int.Parse(plateInfoSetNode.Attributes[XML_BOTTOMRADIUSY].Value)));

                plateInfoSetNode = venderChildNode.SelectSingleNode(XML_VESSELTYPE96WH);
                if (plateInfoSetNode != null) pInfo.PlateList.Add(new Vessel.PlateInfo.Plate(Information.VESSELTYPE.WELL96WH, new Point(int.Parse(plateInfoSetNode.Attributes[XML_COLUMNOFFSET].Value), int.Parse(plateInfoSetNode.Attributes[XML_ROWOFFSET].Value)), double.Parse(plateInfoSetNode.Attributes[XML_SPACINGX].Value), double.Parse(plateInfoSetNode.Attributes[XML_SPACINGY].Value), int.Parse(plateInfoSetNode.Attributes[XML_UPRADIUSX].Value), int.Parse(plateInfoSetNode.Attributes[XML_BOTTOMRADIUSX].Value), int.Parse(plateInfoSetNode.Attributes[XML_UPRADIUSY].Value), int.Parse(plateInfoSetNode.Attributes[XML_BOTTOMRADIUSY].Value)));

                plateInfoSetNode = venderChildNode.SelectSingleNode(XML_VESSELTYPE_DISH100);
                if (plateInfoSetNode != null) pInfo.PlateList.Add(new Vessel.PlateInfo.Plate(Information.VESSELTYPE.DISH100, new Point(int.Parse(plateInfoSetNode.Attributes[XML_COLUMNOFFSET].Value), int.Parse(plateInfoSetNode.Attributes[XML_ROWOFFSET].Value)), double.Parse(plateInfoSetNode.Attributes[XML_SPACINGX].Value), double.Parse(plateInfoSetNode.Attributes[XML_SPACINGY].Value), int.Parse(plateInfoSetNode.Attributes[XML_UPRADIUSX].Value), int.Parse(plateInfoSetNode.Attributes[XML_BOTTOMRADIUSX].Value), int.Parse(plateInfoSetNode.Attributes[XML_UPRADIUSY].Value), int.Parse(plateInfoSetNode.Attributes[XML_BOTTOMRADIUSY].Value)));

                plateInfoSetNode = venderChildNode.SelectSingleNode(XML_VESSELTYPE_DISH60);
                if (plateInfoSetNode != null) pInfo.PlateList.Add(new Vessel.PlateInfo.Plate(Information.VESSELTYPE.DISH60, new Point(int.Parse(plateInfoSetNode.Attributes[XML_COLUMNOFFSET].Value), int.Parse(plateInfoSetNode.Attributes[XML_ROWOFFSET].Value)), double.Parse(plateInfoSetNode.Attributes[XML_SPACINGX].Value), double.Parse(plateInfoSetNode.Attributes[XML_SPACINGY].Value), int.Parse(plateInfoSetNode.Attributes[XML_UPRADIUSX].Value), int.Parse(plateInfoSetNode.Attributes[XML_BOTTOMRADIUSX].Value), int.Parse(plateInfoSetNode.Attributes[XML_UPRADIUSY].Value), int.Parse(plateInfoSetNode.Attributes[XML_BOTTOMRADIUSY].Value)));

                plateInfoSetNode = venderChildNode.SelectSingleNode(XML_VESSELTYPE_DISH35);
                if (plateInfoSetNode != null) pInfo.PlateList.Add(new Vessel.PlateInfo.Plate(Information.VESSELTYPE.DISH35, new Point(int.Parse(plateInfoSetNode.Attributes[XML_COLUMNOFFSET].Value), int.Parse(plateInfoSetNode.Attributes[XML_ROWOFFSET].Value)), double.Parse(plateInfoSetNode.Attributes[XML_SPACINGX].Value), double.Parse(plateInfoSetNode.Attributes[XML_SPACINGY].Value), int.Parse(plateInfoSetNode.Attributes[XML_UPRADIUSX].Value), int.Parse(plateInfoSetNode.Attributes[XML_BOTTOMRADIUSX].Value), int.Parse(plateInfoSetNode.Attributes[XML_UPRADIUSY].Value), int.Parse(plateInfoSetNode.Attributes[XML_BOTTOMRADIUSY].Value)));

                plateInfoSetNode = venderChildNode.SelectSingleNode(XML_VESSELTYPE_SLIDER);
                if (plateInfoSetNode != null) pInfo.PlateList.Add(new Vessel.PlateInfo.Plate(Information.VESSELTYPE.SLIDER, new Point(int.Parse(plateInfoSetNode.Attributes[XML_COLUMNOFFSET].Value), int.Parse(plateInfoSetNode.Attributes[XML_ROWOFFSET].Value)), double.Parse(plateInfoSetNode.Attributes[XML_SPACINGX].Value), double.Parse(plateInfoSetNode.Attributes[XML_SPACINGY].Value), int.Parse(plateInfoSetNode.Attributes[XML_UPRADIUSX].Value), int.Parse(plateInfoSetNode.Attributes[XML_BOTTOMRADIUSX].Value), int.Parse(plateInfoSetNode.Attributes[XML_UPRADIUSY].Value), int.Parse(plateInfoSetNode.Attributes[XML_BOTTOMRADIUSY].Value)));

                plateInfoSetNode = venderChildNode.SelectSingleNode(XML_VESSELTYPE_FLASK25);
                if (plateInfoSetNode != null) pInfo.PlateList.Add(new Vessel.PlateInfo.Plate(Information.VESSELTYPE.FLASK25, new Point(int.Parse(plateInfoSetNode.Attributes[XML_COLUMNOFFSET].Value), int.Parse(plateInfoSetNode.Attributes[XML_ROWOFFSET].Value)), double.Parse(plateInfoSetNode.Attributes[XML_SPACINGX].Value), double.Parse(plateInfoSetNode.Attributes[XML_SPACINGY].Value), int.Parse(plateInfoSetNode.Attributes[XML_UPRADIUSX].Value), int.Parse(plateInfoSetNode.Attributes[XML_BOTTOMRADIUSX].Value), int.Parse(plateInfoSetNode.Attributes[XML_UPRADIUSY].Value), int.Parse(plateInfoSetNode.Attributes[XML_BOTTOMRADIUSY].Value)));

                plateInfoSetNode = venderChildNode.SelectSingleNode(XML_VESSELTYPE_FLASK75);
                if (plateInfoSetNode != null) pInfo.PlateList.Add(new Vessel.PlateInfo.Plate(Information.VESSELTYPE.FLASK75, new Point(int.Parse(plateInfoSetNode.Attributes[XML_COLUMNOFFSET].Value), int.Parse(plateInfoSetNode.Attributes[XML_ROWOFFSET].Value)), double.Parse(plateInfoSetNode.Attributes[XML_SPACINGX].Value), double.Parse(plateInfoSetNode.Attributes[XML_SPACINGY].Value), int.Parse(plateInfoSetNode.Attributes[XML_UPRADIUSX].Value), int.Parse(plateInfoSetNode.Attributes[XML_BOTTOMRADIUSX].Value), int.Parse(plateInfoSetNode.Attributes[XML_UPRADIUSY].Value), int.Parse(plateInfoSetNode.Attributes[XML_BOTTOMRADIUSY].Value)));

                plateInfoSetNode = venderChildNode.SelectSingleNode(XML_VESSELTYPE_GLASS);
                if (plateInfoSetNode != null) pInfo.PlateList.Add(new Vessel.PlateInfo.Plate(Information.VESSELTYPE.GLASS, new Point(int.Parse(plateInfoSetNode.Attributes[XML_COLUMNOFFSET].Value), int.Parse(plateInfoSetNode.Attributes[XML_ROWOFFSET].Value)), double.Parse(plateInfoSetNode.Attributes[XML_SPACINGX].Value), double.Parse(plateInfoSetNode.Attributes[XML_SPACINGY].Value), int.Parse(plateInfoSetNode.Attributes[XML_UPRADIUSX].Value), int.Parse(plateInfoSetNode.Attributes[XML_BOTTOMRADIUSX].Value), int.Parse(plateInfoSetNode.Attributes[XML_UPRADIUSY].Value), int.Parse(plateInfoSetNode.Attributes[XML_BOTTOMRADIUSY].Value)));

                plateInfoSetNode = venderChildNode.SelectSingleNode(XML_VESSELTYPE_CCHIP);
                if (plateInfoSetNode != null) pInfo.PlateList.Add(new Vessel.PlateInfo.Plate(Information.VESSELTYPE.CCHIP, new Point(int.Parse(plateInfoSetNode.Attributes[XML_COLUMNOFFSET].Value), int.Parse(plateInfoSetNode.Attributes[XML_ROWOFFSET].Value)), double.Parse(plateInfoSetNode.Attributes[XML_SPACINGX].Value), double.Parse(plateInfoSetNode.Attributes[XML_SPACINGY].Value), int.Parse(plateInfoSetNode.Attributes[XML_UPRADIUSX].Value), int.Parse(plateInfoSetNode.Attributes[XML_BOTTOMRADIUSX].Value), int.Parse(plateInfoSetNode.Attributes[XML_UPRADIUSY].Value), int.Parse(plateInfoSetNode.Attributes[XML_BOTTOMRADIUSY].Value)));

                plateInfoSetNode = venderChildNode.SelectSingleNode(XML_VESSELTYPE_FLUIDIGM);
                if (plateInfoSetNode != null) pInfo.PlateList.Add(new Vessel.PlateInfo.Plate(Information.VESSELTYPE.FLUIDIGM, new Point(int.Parse(plateInfoSetNode.Attributes[XML_COLUMNOFFSET].Value), int.Parse(plateInfoSetNode.Attributes[XML_ROWOFFSET].Value)), double.Parse(plateInfoSetNode.Attributes[XML_SPACINGX].Value), double.Parse(plateInfoSetNode.Attributes[XML_SPACINGY].Value), int.Parse(plateInfoSetNode.Attributes[XML_UPRADIUSX].Value), int.Parse(plateInfoSetNode.Attributes[XML_BOTTOMRADIUSX].Value), int.Parse(plateInfoSetNode.Attributes[XML_UPRADIUSY].Value), int.Parse(plateInfoSetNode.Attributes[XML_BOTTOMRADIUSY].Value)));

                plateInfoSetNode = venderChildNode.SelectSingleNode(XML_VESSELTYPE_FLUIDIGM_HT);
                if (plateInfoSetNode != null) pInfo.PlateList.Add(new Vessel.PlateInfo.Plate(Information.VESSELTYPE.FLUIDIGM_HT, new Point(int.Parse(plateInfoSetNode.Attributes[XML_COLUMNOFFSET].Value), int.Parse(plateInfoSetNode.Attributes[XML_ROWOFFSET].Value)), double.Parse(plateInfoSetNode.Attributes[XML_SPACINGX].Value), double.Parse(plateInfoSetNode.Attributes[XML_SPACINGY].Value), int.Parse(plateInfoSetNode.Attributes[XML_UPRADIUSX].Value), int.Parse(plateInfoSetNode.Attributes[XML_BOTTOMRADIUSX].Value), int.Parse(plateInfoSetNode.Attributes[XML_UPRADIUSY].Value), int.Parse(plateInfoSetNode.Attributes[XML_BOTTOMRADIUSY].Value)));

                // A vendor is added even when none of its vessel elements were found, and its
                // PlateList is then empty.
                PlateInfos.Add(pInfo);
            }
            // Every path that returns reaches this line, so callers learn about failure only
            // through exceptions.
            return true;
        }

        /// <summary>
        /// The inverse of GetVesselStringByType. Any other string, including "UNKNOWN", gives NONE.
        /// Adding a vessel type means updating both methods, LoadPlateInfo's list and
        /// LoadProjectInfo's name match.
        /// </summary>
        public Information.VESSELTYPE GetVesselTypeByString(string VesselString)
        {
            // The comparison is exact and case-sensitive, so "vesseltype6" gives NONE. A null
            // string also falls through to NONE.
            if (VesselString == XML_VESSELTYPE6) return Information.VESSELTYPE.WELL6;
            else if (VesselString == XML_VESSELTYPE12) return Information.VESSELTYPE.WELL12;
            else if (VesselString == XML_VESSELTYPE24) return Information.VESSELTYPE.WELL24;
            else if (VesselString == XML_VESSELTYPE48) return Information.VESSELTYPE.WELL48;
            else if (VesselString == XML_VESSELTYPE96) return Information.VESSELTYPE.WELL96;
            else if (VesselString == XML_VESSELTYPE384) return Information.VESSELTYPE.WELL384;
            else if (VesselString == XML_VESSELTYPE96WH) return Information.VESSELTYPE.WELL96WH;
            else if (VesselString == XML_VESSELTYPE_SLIDER) return Information.VESSELTYPE.SLIDER;
            else if (VesselString == XML_VESSELTYPE_DISH100) return Information.VESSELTYPE.DISH100;
            else if (VesselString == XML_VESSELTYPE_DISH60) return Information.VESSELTYPE.DISH60;
            else if (VesselString == XML_VESSELTYPE_DISH35) return Information.VESSELTYPE.DISH35;
            else if (VesselString == XML_VESSELTYPE_FLASK25) return Information.VESSELTYPE.FLASK25;
            else if (VesselString == XML_VESSELTYPE_FLASK75) return Information.VESSELTYPE.FLASK75;
            else if (VesselString == XML_VESSELTYPE_GLASS) return Information.VESSELTYPE.GLASS;
            else if (VesselString == XML_VESSELTYPE_CCHIP) return Information.VESSELTYPE.CCHIP;
            else if (VesselString == XML_VESSELTYPE_FLUIDIGM) return Information.VESSELTYPE.FLUIDIGM;
            else if (VesselString == XML_VESSELTYPE_FLUIDIGM_HT) return Information.VESSELTYPE.FLUIDIGM_HT;
            else return Information.VESSELTYPE.NONE;
        }

        /// <summary>
        /// Any type without a mapping, including NONE, gives "UNKNOWN".
        /// </summary>
        public static string GetVesselStringByType(Information.VESSELTYPE vessel)
        {
            // Being static, this needs no XmlPath. WELL6 gives "VESSELTYPE6", which becomes an
            // element name in plate files.
            if (vessel == Information.VESSELTYPE.WELL6) return XML_VESSELTYPE6;
            else if (vessel == Information.VESSELTYPE.WELL12) return XML_VESSELTYPE12;
            else if (vessel == Information.VESSELTYPE.WELL24) return XML_VESSELTYPE24;
            else if (vessel == Information.VESSELTYPE.WELL48) return XML_VESSELTYPE48;
            else if (vessel == Information.VESSELTYPE.WELL96) return XML_VESSELTYPE96;
            else if (vessel == Information.VESSELTYPE.WELL384) return XML_VESSELTYPE384;
            else if (vessel == Information.VESSELTYPE.WELL96WH) return XML_VESSELTYPE96WH;
            else if (vessel == Information.VESSELTYPE.SLIDER) return XML_VESSELTYPE_SLIDER;
            else if (vessel == Information.VESSELTYPE.DISH100) return XML_VESSELTYPE_DISH100;
            else if (vessel == Information.VESSELTYPE.DISH60) return XML_VESSELTYPE_DISH60;
            else if (vessel == Information.VESSELTYPE.DISH35) return XML_VESSELTYPE_DISH35;
            else if (vessel == Information.VESSELTYPE.FLASK25) return XML_VESSELTYPE_FLASK25;
            else if (vessel == Information.VESSELTYPE.FLASK75) return XML_VESSELTYPE_FLASK75;
            else if (vessel == Information.VESSELTYPE.GLASS) return XML_VESSELTYPE_GLASS;
            else if (vessel == Information.VESSELTYPE.CCHIP) return XML_VESSELTYPE_CCHIP;
            else if (vessel == Information.VESSELTYPE.FLUIDIGM) return XML_VESSELTYPE_FLUIDIGM;
            else if (vessel == Information.VESSELTYPE.FLUIDIGM_HT) return XML_VESSELTYPE_FLUIDIGM_HT;
            else return XML_VESSELTYPE_UNKNOWN;
        }
        #endregion

        #region < Project XML File >
        /// <summary>
        /// Updates NAME and PATH under PROJECT only when they already exist, and creates nothing.
        /// Returns without saving when PROJECTINFO is missing.
        /// </summary>
        public void SetProjectInfoName(DirectoryInfo Folder)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(XmlPath);

            XmlNode rootNode = doc.DocumentElement;
            XmlNode node = null;
            XmlNode childNode = null;

            // The root is found by name, so a file whose root has another name returns before
            // anything is saved.
            rootNode = doc.SelectSingleNode(XML_PROJECTINFO);
            if (rootNode == null) return;
            node = rootNode.SelectSingleNode(XML_PROJECT);
            if (node != null)
            {
                childNode = node.SelectSingleNode(XML_NAME);
                if (childNode != null)
                {
                    // Name is the last folder in the path and FullName is the absolute path. For a
                    // folder D:\Projects\Run1 they are "Run1" and "D:\Projects\Run1".
                    childNode.InnerText = Folder.Name;
                    // NAME is already a child of PROJECT, so this only moves it to the end. The
                    // same holds for PATH below.
                    node.AppendChild(childNode);
                }
                childNode = node.SelectSingleNode(XML_PATH);
                if (childNode != null)
                {
                    childNode.InnerText = Folder.FullName;
                    node.AppendChild(childNode);
                }
            }

            rootNode.AppendChild(node);


            // Only NAME and PATH change. TIME still holds the creation time of the folder that
            // SetProjectInfo recorded.
            doc.Save(XmlPath);
        }

        /// <summary>
        /// Expects a file created by ProjectFileCreate. Sections are appended to the root without
        /// removing existing ones, so calling this twice leaves two of each and the loaders read
        /// the first. Nothing is caught.
        /// </summary>
        public void SetProjectInfo(Project.ProjectInfo projecteinfo,
                                Vessel.VesselInfo dishinfo,
                                List<Vessel.PlateInfo.Point> pointinfo)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(XmlPath);

            // The sections go under whatever the document element is. After ProjectFileCreate that
            // element is PROJECTINFO, which LoadProjectInfo looks for.
            XmlNode rootNode = doc.DocumentElement;
            XmlElement node = null;
            XmlElement subNode = null;
            XmlElement wellNode = null;
            XmlElement pointNode = null;

            /* PROJECT */
            DirectoryInfo folder = new DirectoryInfo(projecteinfo.m_ProjectPath);
            node = doc.CreateElement(XML_PROJECT);
            // Name and path go through CreateNode as text, so a folder name containing '&' or
            // '<' is escaped.
            node.AppendChild(CreateNode(doc, XML_NAME, folder.Name));
            node.AppendChild(CreateNode(doc, XML_PATH, folder.FullName));
            // The folder's creation time on disk, written as yyyy-MM-dd HH:mm:ss.
            node.AppendChild(CreateNode(doc, XML_TIME, folder.CreationTime.ToString("yyyy-MM-dd HH:mm:ss")));

            // Image width and height come from m_ImageResolution, while the view size comes from
            // the magnification info.
            node.AppendChild(CreateNode(doc, XML_IMAGEWIDTH, string.Format("{0}", projecteinfo.m_ImageResolution.Width)));
            node.AppendChild(CreateNode(doc, XML_IMAGEHEIGHT, string.Format("{0}", projecteinfo.m_ImageResolution.Height)));
            node.AppendChild(CreateNode(doc, XML_VIEWWIDTH, string.Format("{0}", projecteinfo.m_MagnificationInfo.ViewResolution.Width)));
            node.AppendChild(CreateNode(doc, XML_VIEWHEIGHT, string.Format("{0}", projecteinfo.m_MagnificationInfo.ViewResolution.Height)));
            // The format is stored as the text GetImageFormatString gives, and LoadProjectInfo
            // turns it back with GetImageFormat.
            node.AppendChild(CreateNode(doc, XML_IMAGEFORMAT, Information.IMAGEFORMATSTRING.GetImageFormatString(projecteinfo.m_ImageFormat)));

            rootNode.AppendChild(node);

            /* PLATE */
            node = doc.CreateElement(XML_PLATE);
            // Written as the enum member name, which LoadProjectInfo compares against.
            node.AppendChild(CreateNode(doc, XML_VESSELTYPE, string.Format("{0}", dishinfo.VesselType)));
            rootNode.AppendChild(node);

            /* PROJECTSET */
            node = doc.CreateElement(XML_MODEINFO);

            //- Mode
            if (projecteinfo.m_ProjectMode == Information.PROJECTMODE.IMAGE)
                node.AppendChild(CreateNode(doc, XML_MODE, XML_IMAGEMODE));
            else if (projecteinfo.m_ProjectMode == Information.PROJECTMODE.SCAN)
                node.AppendChild(CreateNode(doc, XML_MODE, XML_SCANMODE));
            else if (projecteinfo.m_ProjectMode == Information.PROJECTMODE.TIMELAPSE)
                node.AppendChild(CreateNode(doc, XML_MODE, XML_TIMELAPSEMODE));

            //- Option
            subNode = doc.CreateElement(XML_OPTION);

            //-- Z-Stack
            wellNode = doc.CreateElement(XML_ZSTACK);
            // The three attributes are created first and assigned afterwards. ZSTACK is the only
            // OPTION entry that keeps its values in attributes.
            wellNode.Attributes.Append(doc.CreateAttribute(XML_USED));
            wellNode.Attributes.Append(doc.CreateAttribute(XML_ZSTACKRANGE));
            wellNode.Attributes.Append(doc.CreateAttribute(XML_ZSTACKDEPTH));
            wellNode.Attributes[XML_USED].Value = projecteinfo.m_bZStack ? XML_TRUE : XML_FALSE;
            // Range and depth are written whatever USED is, as whole-number text.
            wellNode.Attributes[XML_ZSTACKRANGE].Value = string.Format("{0}", projecteinfo.m_nZStackRange);
            wellNode.Attributes[XML_ZSTACKDEPTH].Value = string.Format("{0}", projecteinfo.m_nZStackDepth);
            subNode.AppendChild(wellNode);

            // Each focus flag becomes its own element with TRUE or FALSE text, which the loader
            // compares with InnerText.Equals.
            subNode.AppendChild(CreateNode(doc, XML_MANUALFOCUS, projecteinfo.m_bManualFocus ? XML_TRUE : XML_FALSE));

            subNode.AppendChild(CreateNode(doc, XML_AUTOFOCUS, projecteinfo.m_bAutoFocus ? XML_TRUE : XML_FALSE));

            subNode.AppendChild(CreateNode(doc, XML_ALLAF, projecteinfo.m_bAllPositionAF ? XML_TRUE : XML_FALSE));

            subNode.AppendChild(CreateNode(doc, XML_CHANNELFOCUS, projecteinfo.m_bChannelFocus ? XML_TRUE : XML_FALSE));

            subNode.AppendChild(CreateNode(doc, XML_ALLCYCLEAF, projecteinfo.m_bAllCycleFocus ? XML_TRUE : XML_FALSE));

            subNode.AppendChild(CreateNode(doc, XML_EXTENDEDAF, projecteinfo.m_bExtendedRangeAF ? XML_TRUE : XML_FALSE));

            subNode.AppendChild(CreateNode(doc, XML_QUICKAF, projecteinfo.m_bQuickModeAF ? XML_TRUE : XML_FALSE));

            subNode.AppendChild(CreateNode(doc, XML_WOUNDCALIBRATION, projecteinfo.m_bWoundCalibration ? XML_TRUE : XML_FALSE));

            //- Option
            node.AppendChild(subNode);
            rootNode.AppendChild(node);

            /* STAGE */
            node = doc.CreateElement(XML_STAGE);

            //- ZeroPoint
            subNode = doc.CreateElement(XML_ZEROPOINT);
            subNode.Attributes.Append(doc.CreateAttribute(XML_X));
            subNode.Attributes.Append(doc.CreateAttribute(XML_Y));
            // The (int) cast makes each coordinate a whole number, which the loader needs, because
            // it reads X and Y back with int.Parse.
            subNode.Attributes[XML_X].Value = string.Format("{0}", (int)projecteinfo.m_ZeroPoint.X);
            subNode.Attributes[XML_Y].Value = string.Format("{0}", (int)projecteinfo.m_ZeroPoint.Y);
            node.AppendChild(subNode);

            //- Scale X04
            subNode = doc.CreateElement(XML_SCALEX04);
            subNode.Attributes.Append(doc.CreateAttribute(XML_X));
            subNode.Attributes.Append(doc.CreateAttribute(XML_Y));
            // The three lens scales are copied from the magnification info, so a project keeps the
            // scales that were in effect when it was set up.
            subNode.Attributes[XML_X].Value = string.Format("{0}", projecteinfo.m_MagnificationInfo.ScaleX04.Width);
            subNode.Attributes[XML_Y].Value = string.Format("{0}", projecteinfo.m_MagnificationInfo.ScaleX04.Height);
            node.AppendChild(subNode);

            //- Scale X10
            subNode = doc.CreateElement(XML_SCALEX10);
            subNode.Attributes.Append(doc.CreateAttribute(XML_X));
            subNode.Attributes.Append(doc.CreateAttribute(XML_Y));
            subNode.Attributes[XML_X].Value = string.Format("{0}", projecteinfo.m_MagnificationInfo.ScaleX10.Width);
            subNode.Attributes[XML_Y].Value = string.Format("{0}", projecteinfo.m_MagnificationInfo.ScaleX10.Height);
            node.AppendChild(subNode);

            //- Scale X20
            subNode = doc.CreateElement(XML_SCALEX20);
            subNode.Attributes.Append(doc.CreateAttribute(XML_X));
            subNode.Attributes.Append(doc.CreateAttribute(XML_Y));
            subNode.Attributes[XML_X].Value = string.Format("{0}", projecteinfo.m_MagnificationInfo.ScaleX20.Width);
            subNode.Attributes[XML_Y].Value = string.Format("{0}", projecteinfo.m_MagnificationInfo.ScaleX20.Height);
            node.AppendChild(subNode);

            //- Magnification
            subNode = doc.CreateElement(XML_LENS);
            subNode.Attributes.Append(doc.CreateAttribute(XML_MAGNIFICATION));
            // For any other magnification the attribute stays empty, and LoadProjectInfo then
            // leaves the magnification unchanged.
            if (projecteinfo.m_MagnificationInfo.Magnification == Information.MAGNIFICATION.X4) subNode.Attributes[XML_MAGNIFICATION].Value = XML_LENS_X4;
            else if (projecteinfo.m_MagnificationInfo.Magnification == Information.MAGNIFICATION.X10) subNode.Attributes[XML_MAGNIFICATION].Value = XML_LENS_X10;
            else if (projecteinfo.m_MagnificationInfo.Magnification == Information.MAGNIFICATION.X20) subNode.Attributes[XML_MAGNIFICATION].Value = XML_LENS_X20;
            // LENS carries the magnification as an attribute, unlike the system file, which stores
            // it as MAGNIFICATION element text.
            node.AppendChild(subNode);

            rootNode.AppendChild(node);

            /* WELL INFO */
            node = doc.CreateElement(XML_WELLINFO);

            // The root WELLINFO names wells by letter and column, or by P number for Fluidigm, and
            // stores X, Y, Z and both indexes for each point. Points are matched by WellString, so
            // a point whose WellString matches no generated name is not saved.
            node.SetAttribute(XML_X, string.Format("{0}", dishinfo.nX));
            node.SetAttribute(XML_Y, string.Format("{0}", dishinfo.nY));

            for (int row = 0; row < dishinfo.nY; row++)
            {
                for (int column = 0; column < dishinfo.nX; column++)
                {
                    // A well name is a row letter plus a two-digit column. 65 is 'A', so row 1,
                    // column 2 gives "B03". The loaders rebuild the same names, so the format must
                    // match on both sides.
                    string wellNoString = string.Format("{0}{1:00}", (char)(65 + row), column + 1);
                    // The P number counts down each column first. With nY = 8, row 2 and column 1
                    // give 2 + 1 + 8 = 11, so the well is P11.
                    if (projecteinfo.m_VesselType == Information.VESSELTYPE.FLUIDIGM ||
                        projecteinfo.m_VesselType == Information.VESSELTYPE.FLUIDIGM_HT)
                        wellNoString = "P" + (row + 1 + column * dishinfo.nY).ToString("00");
                    wellNode = doc.CreateElement(wellNoString);
                    // Wells start as USED FALSE with NUMBER 0, and become TRUE once any point
                    // matches.
                    wellNode.SetAttribute(XML_USED, XML_FALSE);
                    int nCount = 0;
                    // The whole point list is scanned for every well, so the work grows with the
                    // number of wells times the number of points.
                    foreach (Vessel.PlateInfo.Point p in pointinfo)
                    {
                        if (wellNoString == p.WellString)
                        {
                            wellNode.SetAttribute(XML_USED, XML_TRUE);
                            // The element name is POINT plus MoveIndex, for example POINT3. The
                            // loaders and the time-lapse accessors find points by the same suffix.
                            pointNode = doc.CreateElement(XML_POINT + string.Format("{0}", p.MoveIndex));
                            pointNode.SetAttribute(XML_X, string.Format("{0}", p.X));
                            pointNode.SetAttribute(XML_Y, string.Format("{0}", p.Y));
                            pointNode.SetAttribute(XML_Z, string.Format("{0}", p.Z));
                            pointNode.SetAttribute(XML_WELLINDEX, string.Format("{0}", p.WellIndex));
                            pointNode.SetAttribute(XML_MOVEINDEX, string.Format("{0}", p.MoveIndex));
                            wellNode.AppendChild(pointNode);
                            nCount++;
                        }
                    }
                    // NUMBER records how many points matched this well. Two points in B03 give
                    // NUMBER="2", and a well with none keeps "0".
                    wellNode.SetAttribute(XML_NUMBER, string.Format("{0}", nCount));
                    node.AppendChild(wellNode);
                }
            }
            rootNode.AppendChild(node);

            /* CHANNEL */
            node = doc.CreateElement(XML_CHANNEL);
            // The channel loops assume BRIGHT through DAPI are consecutive values, and
            // m_bChannelSave is indexed by the same values.
            for (int i = (int)Information.CHANNEL.BRIGHT; i <= (int)Information.CHANNEL.DAPI; i++)
                node.AppendChild(CreateNode(doc, GetChannelXmlString((Information.CHANNEL)i), projecteinfo.m_bChannelSave[i] ? XML_TRUE : XML_FALSE));
            rootNode.AppendChild(node);

            /* TIME LAPSE */
            node = doc.CreateElement(XML_TIMELAPSE);

            //- Time Lapse
            node.AppendChild(CreateNode(doc, XML_TOTALTIME, string.Format("{0}", projecteinfo.m_TotalTime)));
            // Elapsed time starts at 0 and is updated later by SetProjectElapseTime.
            node.AppendChild(CreateNode(doc, XML_ELAPSETIME, "0"));
            node.AppendChild(CreateNode(doc, XML_INTERVAL, string.Format("{0}", projecteinfo.m_Interval)));

            // The time-lapse well list holds one counter per channel per point, all starting at
            // "0". SetProjectElapseImageIndex and GetProjectElapseImageIndex use the channel name
            // as the attribute.
            subNode = doc.CreateElement(XML_WELLINFO);
            // The time-lapse WELLINFO repeats the grid size, and LoadProjectInfo uses these X and
            // Y to loop over the image counters.
            subNode.SetAttribute(XML_X, string.Format("{0}", dishinfo.nX));
            subNode.SetAttribute(XML_Y, string.Format("{0}", dishinfo.nY));

            for (int row = 0; row < dishinfo.nY; row++)
            {
                for (int column = 0; column < dishinfo.nX; column++)
                {
                    // Wells get the same names as in the root WELLINFO, so a well name found in
                    // one list also finds the same well in the other.
                    string wellNoString = string.Format("{0}{1:00}", (char)(65 + row), column + 1);
                    if (projecteinfo.m_VesselType == Information.VESSELTYPE.FLUIDIGM ||
                        projecteinfo.m_VesselType == Information.VESSELTYPE.FLUIDIGM_HT)
                        wellNoString = "P" + (row + 1 + column * dishinfo.nY).ToString("00");
                    wellNode = doc.CreateElement(wellNoString);
                    wellNode.SetAttribute(XML_USED, XML_FALSE);
                    int nCount = 0;
                    foreach (Vessel.PlateInfo.Point p in pointinfo)
                    {
                        if (wellNoString == p.WellString)
                        {
                            wellNode.SetAttribute(XML_USED, XML_TRUE);
                            // These points use the same POINT-plus-MoveIndex names as the root
                            // WELLINFO, so SetProjectElapseImageIndex finds them by MoveIndex.
                            pointNode = doc.CreateElement(XML_POINT + string.Format("{0}", p.MoveIndex));
                            for (int i = (int)Information.CHANNEL.BRIGHT; i <= (int)Information.CHANNEL.DAPI; i++)
                                pointNode.SetAttribute(GetChannelXmlString((Information.CHANNEL)i), string.Format("{0}", "0"));

                            wellNode.AppendChild(pointNode);
                            nCount++;
                        }
                    }
                    wellNode.SetAttribute(XML_NUMBER, string.Format("{0}", nCount));
                    subNode.AppendChild(wellNode);
                }
            }

            //- ImageInfo
            node.AppendChild(subNode);
            rootNode.AppendChild(node);

            /* SCAN INFO */
            node = doc.CreateElement(XML_SCANINFO);

            // Scan settings are written as text. m_nScanX and m_nScanY go to NSCANX and NSCANY,
            // never to a single NSCAN.
            node.AppendChild(CreateNode(doc, XML_USED, projecteinfo.m_bScan ? XML_TRUE : XML_FALSE));
            node.AppendChild(CreateNode(doc, XML_NSCANX, string.Format("{0}", projecteinfo.m_nScanX)));
            node.AppendChild(CreateNode(doc, XML_NSCANY, string.Format("{0}", projecteinfo.m_nScanY)));
            node.AppendChild(CreateNode(doc, XML_OVERLAP, string.Format("{0}", projecteinfo.m_nOverlap)));

            rootNode.AppendChild(node);

            /* WOUND */
            node = doc.CreateElement(XML_CONFLUENCEINFO);
            // The four confluence settings are written whether confluence is on or off. Only the
            // WELL list below depends on it.
            node.AppendChild(CreateNode(doc, XML_USED, projecteinfo.m_bConfluence ? XML_TRUE : XML_FALSE));
            node.AppendChild(CreateNode(doc, XML_WOUNDHEALING, projecteinfo.m_bWoundHeling ? XML_TRUE : XML_FALSE));
            node.AppendChild(CreateNode(doc, XML_CONFLUENCESENSITIVITY, string.Format("{0}", projecteinfo.m_nSensitivity)));
            node.AppendChild(CreateNode(doc, XML_CONFLUENCEBACKGROUNDLEVEL, string.Format("{0}", projecteinfo.m_nBackGrounLevel)));

            // The WELL list is written only when confluence is on. SetConfluenceValue adds it
            // later when it is missing.
            if (projecteinfo.m_bConfluence)
            {
                // WELL repeats the grid size, and LoadConfluenceData loops over the wells with
                // these X and Y.
                subNode = doc.CreateElement(XML_WELL);
                subNode.SetAttribute(XML_X, string.Format("{0}", dishinfo.nX));
                subNode.SetAttribute(XML_Y, string.Format("{0}", dishinfo.nY));

                for (int row = 0; row < dishinfo.nY; row++)
                {
                    for (int column = 0; column < dishinfo.nX; column++)
                    {
                        string wellNoString = string.Format("{0}{1:00}", (char)(65 + row), column + 1);
                        if (projecteinfo.m_VesselType == Information.VESSELTYPE.FLUIDIGM || projecteinfo.m_VesselType == Information.VESSELTYPE.FLUIDIGM_HT)
                            wellNoString = "P" + (row + 1 + column * dishinfo.nY).ToString("00");
                        wellNode = doc.CreateElement(wellNoString);
                        wellNode.SetAttribute(XML_USED, XML_FALSE);
                        int nCount = 0;
                        foreach (Vessel.PlateInfo.Point p in pointinfo)
                        {
                            if (wellNoString == p.WellString)
                            {
                                wellNode.SetAttribute(XML_USED, XML_TRUE);
                                pointNode = doc.CreateElement(XML_POINT + string.Format("{0}", p.MoveIndex));
                                // VALUE counts the VALUEnnnnnn children and starts at 0. The
                                // channel attributes record which channels were saved, and
                                // LoadConfluenceData reads samples only for channels marked TRUE.
                                pointNode.SetAttribute(XML_VALUE, "0");
                                for (int i = (int)Information.CHANNEL.BRIGHT; i <= (int)Information.CHANNEL.DAPI; i++) pointNode.SetAttribute(GetChannelXmlString((Information.CHANNEL)i),
                                    projecteinfo.m_bChannelSave[i] ? XML_TRUE : XML_FALSE);
                                wellNode.AppendChild(pointNode);
                                nCount++;
                            }
                        }
                        wellNode.SetAttribute(XML_NUMBER, string.Format("{0}", nCount));
                        subNode.AppendChild(wellNode);
                    }
                }
                node.AppendChild(subNode);
            }
            rootNode.AppendChild(node);

            node = doc.CreateElement(XML_REALMOVIEINFO);
            // The recording settings are written even when recording is off, but LoadProjectInfo
            // reads them back only when USED is TRUE.
            node.AppendChild(CreateNode(doc, XML_USED, projecteinfo.m_bRealAVIRecord ? XML_TRUE : XML_FALSE));
            node.AppendChild(CreateNode(doc, XML_RECORDTIME, string.Format("{0}", projecteinfo.m_nRealAVIRecord)));
            node.AppendChild(CreateNode(doc, XML_RECORDFPS, string.Format("{0}", projecteinfo.m_nRealAVIFPS)));
            node.AppendChild(CreateNode(doc, XML_ENCODEFPS, string.Format("{0}", projecteinfo.m_nEncodingFPS)));
            rootNode.AppendChild(node);

            // Nothing is written until every section is built, so an exception part way through
            // leaves the file on disk as it was.
            doc.Save(XmlPath);
        }

        /// <summary>
        /// Returns false when the file is missing or when any required element or number is missing
        /// or unreadable, and true otherwise. plateinfo is used only to compute the vessel grid
        /// that the point indexes are based on.
        /// </summary>
        public bool LoadProjectInfo(out Project.ProjectInfo projecteinfo,
                                out Information.CAMERASETVALUE[] cameraSetInfo,
                                out List<Vessel.PlateInfo.Point> pointinfo,
                                Vessel.PlateInfo plateinfo)
        {
            projecteinfo = new Project.ProjectInfo();
            pointinfo = new List<Vessel.PlateInfo.Point>();
            // There is one entry per channel, indexed by the channel value from BRIGHT to DAPI.
            cameraSetInfo = new Information.CAMERASETVALUE[4];
            // The out values are created before the existence check, so callers receive empty
            // objects when false is returned.
            if (!File.Exists(XmlPath))
                return false;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            // Load runs outside the try, so a file that is not well-formed XML throws instead of
            // returning false.
            doc.Load(XmlPath);

            XmlNode rootNode = null;
            XmlNode rootsubNode = null;
            XmlNode node = null;
            XmlNode subNode = null;
            XmlNode childNode = null;
            // Any required element that is missing, or any bad number, throws inside this try and
            // ends in a false return. Fields already read stay filled in projecteinfo.
            try
            {
                /* PROJECT INFO */
                rootNode = doc.SelectSingleNode(XML_PROJECTINFO);

                //- Project
                rootsubNode = rootNode.SelectSingleNode(XML_PROJECT);

                node = rootsubNode.SelectSingleNode(XML_NAME);
                // NAME, PATH and TIME are required, and each is taken as stored text without
                // parsing.
                projecteinfo.m_ProjectName = node.InnerText;

                node = rootsubNode.SelectSingleNode(XML_PATH);
                projecteinfo.m_ProjectPath = node.InnerText;

                node = rootsubNode.SelectSingleNode(XML_TIME);
                projecteinfo.m_CreateTime = node.InnerText;

                node = rootsubNode.SelectSingleNode(XML_IMAGEWIDTH);
                // int.Parse throws on non-numeric text, and the catch below turns that into a
                // false return.
                projecteinfo.m_ImageResolution.Width = int.Parse(node.InnerText);

                node = rootsubNode.SelectSingleNode(XML_IMAGEHEIGHT);
                projecteinfo.m_ImageResolution.Height = int.Parse(node.InnerText);

                node = rootsubNode.SelectSingleNode(XML_IMAGEFORMAT);
                // Files without IMAGEFORMAT load as JPEG.
                if (node == null)
                    projecteinfo.m_ImageFormat = Information.IMAGEFORMAT.JPEG;
                else
                    projecteinfo.m_ImageFormat = Information.IMAGEFORMATSTRING.GetImageFormat(node.InnerText);

                // CAMERASET is read only when present, and SetProjectInfo does not write it.
                // Without it, cameraSetInfo keeps the default entries of the new array.
                rootsubNode = rootNode.SelectSingleNode(XML_CAMERASET);

                /* CAMERA SET */
                if (rootsubNode != null)
                {
                    // i runs from 0 to 3 and is cast to CHANNEL, so the four channels must be enum
                    // values 0 to 3. A missing channel element throws and the load returns false.
                    for (int i = 0; i < 4; i++)
                    {
                        Information.CHANNEL channel = (Information.CHANNEL)i;
                        node = rootsubNode.SelectSingleNode(GetChannelXmlString(channel));
                        cameraSetInfo[i] = new Information.CAMERASETVALUE();
                        // Each channel element must carry EXPOSURE, BRIGHTNESS and LEDPOWER, all
                        // whole numbers, or the load returns false.
                        cameraSetInfo[i].EXPOSURE = int.Parse(node.Attributes[XML_EXPOSURE].Value);
                        // GAIN is read from the BRIGHTNESS attribute.
                        cameraSetInfo[i].GAIN = int.Parse(node.Attributes[XML_BRIGHTNESS].Value);
                        cameraSetInfo[i].LEDPOWER = int.Parse(node.Attributes[XML_LEDPOWER].Value);
                    }
                }
                // PLATE and its VESSELTYPE child are required. A missing one makes the next lookup
                // throw, and the load returns false.
                rootsubNode = rootNode.SelectSingleNode(XML_PLATE);

                /* PLATE INFO */
                node = rootsubNode.SelectSingleNode(XML_VESSELTYPE);
                // Project files store the vessel type as the enum member name, which
                // SetProjectInfo writes with string.Format. System and plate files use the
                // VESSELTYPE... strings instead. Text that matches nothing leaves m_VesselType as
                // the constructor set it. Renaming an enum member stops existing projects from
                // loading their vessel.
                if (node.InnerText == string.Format("{0}", Information.VESSELTYPE.WELL6)) projecteinfo.m_VesselType = Information.VESSELTYPE.WELL6;
                else if (node.InnerText == string.Format("{0}", Information.VESSELTYPE.WELL12)) projecteinfo.m_VesselType = Information.VESSELTYPE.WELL12;
                else if (node.InnerText == string.Format("{0}", Information.VESSELTYPE.WELL24)) projecteinfo.m_VesselType = Information.VESSELTYPE.WELL24;
                else if (node.InnerText == string.Format("{0}", Information.VESSELTYPE.WELL48)) projecteinfo.m_VesselType = Information.VESSELTYPE.WELL48;
                else if (node.InnerText == string.Format("{0}", Information.VESSELTYPE.WELL96)) projecteinfo.m_VesselType = Information.VESSELTYPE.WELL96;
                else if (node.InnerText == string.Format("{0}", Information.VESSELTYPE.WELL384)) projecteinfo.m_VesselType = Information.VESSELTYPE.WELL384;
                else if (node.InnerText == string.Format("{0}", Information.VESSELTYPE.WELL96WH)) projecteinfo.m_VesselType = Information.VESSELTYPE.WELL96WH;
                else if (node.InnerText == string.Format("{0}", Information.VESSELTYPE.SLIDER)) projecteinfo.m_VesselType = Information.VESSELTYPE.SLIDER;
                else if (node.InnerText == string.Format("{0}", Information.VESSELTYPE.GLASS)) projecteinfo.m_VesselType = Information.VESSELTYPE.GLASS;
                else if (node.InnerText == string.Format("{0}", Information.VESSELTYPE.CCHIP)) projecteinfo.m_VesselType = Information.VESSELTYPE.CCHIP;
                else if (node.InnerText == string.Format("{0}", Information.VESSELTYPE.FLUIDIGM)) projecteinfo.m_VesselType = Information.VESSELTYPE.FLUIDIGM;
                else if (node.InnerText == string.Format("{0}", Information.VESSELTYPE.FLUIDIGM_HT)) projecteinfo.m_VesselType = Information.VESSELTYPE.FLUIDIGM_HT;
                else if (node.InnerText == string.Format("{0}", Information.VESSELTYPE.DISH100)) projecteinfo.m_VesselType = Information.VESSELTYPE.DISH100;
                else if (node.InnerText == string.Format("{0}", Information.VESSELTYPE.DISH60)) projecteinfo.m_VesselType = Information.VESSELTYPE.DISH60;
                else if (node.InnerText == string.Format("{0}", Information.VESSELTYPE.DISH35)) projecteinfo.m_VesselType = Information.VESSELTYPE.DISH35;
                else if (node.InnerText == string.Format("{0}", Information.VESSELTYPE.FLASK25)) projecteinfo.m_VesselType = Information.VESSELTYPE.FLASK25;
                else if (node.InnerText == string.Format("{0}", Information.VESSELTYPE.FLASK75)) projecteinfo.m_VesselType = Information.VESSELTYPE.FLASK75;


                // MODEINFO and its MODE child are required, while OPTION under it is optional.
                rootsubNode = rootNode.SelectSingleNode(XML_MODEINFO);

                /* PROJECT SET */
                //- Mode
                node = rootsubNode.SelectSingleNode(XML_MODE);
                // Mode text that matches none of the three leaves m_ProjectMode unchanged.
                if (node.InnerText == XML_IMAGEMODE)
                    projecteinfo.m_ProjectMode = Information.PROJECTMODE.IMAGE;
                else if (node.InnerText == XML_SCANMODE)
                    projecteinfo.m_ProjectMode = Information.PROJECTMODE.SCAN;
                else if (node.InnerText == XML_TIMELAPSEMODE)
                    projecteinfo.m_ProjectMode = Information.PROJECTMODE.TIMELAPSE;

                //- Option
                node = rootsubNode.SelectSingleNode(XML_OPTION);
                if (node == null)
                {
                    // With no OPTION element, only these five flags are cleared. The all-cycle,
                    // extended, quick and wound calibration flags keep the values new
                    // ProjectInfo() gave them.
                    projecteinfo.m_bZStack = false;
                    projecteinfo.m_bManualFocus = false;
                    projecteinfo.m_bAutoFocus = false;
                    projecteinfo.m_bAllPositionAF = false;
                    projecteinfo.m_bChannelFocus = false;
                }
                else
                {
                    //-- Z-Stack
                    subNode = node.SelectSingleNode(XML_ZSTACK);
                    if (subNode == null)
                    {
                        projecteinfo.m_bZStack = false;
                    }
                    else
                    {
                        // USED must exist whenever ZSTACK does, because a missing attribute throws
                        // here.
                        projecteinfo.m_bZStack = subNode.Attributes[XML_USED].Value == XML_TRUE;
                        if (projecteinfo.m_bZStack)
                        {
                            // A non-numeric range or depth loads as 0.
                            if (!int.TryParse(subNode.Attributes[XML_ZSTACKRANGE].Value, out projecteinfo.m_nZStackRange)) projecteinfo.m_nZStackRange = 0;
                            if (!int.TryParse(subNode.Attributes[XML_ZSTACKDEPTH].Value, out projecteinfo.m_nZStackDepth)) projecteinfo.m_nZStackDepth = 0;
                            // Range, depth and method are read only when USED is TRUE. Files
                            // without ZSTACKMETHOD load method 0, cast to ZSTACK_METHOD.
                            // SetProjectInfo never writes that attribute.
                            int ntmp = 0;
                            if (subNode.Attributes[XML_ZSTACKMETHOD] != null)
                                int.TryParse(subNode.Attributes[XML_ZSTACKMETHOD].Value, out ntmp);
                            projecteinfo.m_nZStackMethod = (Information.ZSTACK_METHOD)ntmp;
                        }
                    }
                    subNode = node.SelectSingleNode(XML_MANUALFOCUS);
                    // Each flag element is optional, and a missing one reads as false.
                    projecteinfo.m_bManualFocus = (subNode == null) ? false : subNode.InnerText.Equals(XML_TRUE);

                    subNode = node.SelectSingleNode(XML_AUTOFOCUS);
                    projecteinfo.m_bAutoFocus = (subNode == null) ? false : subNode.InnerText.Equals(XML_TRUE);

                    subNode = node.SelectSingleNode(XML_ALLAF);
                    projecteinfo.m_bAllPositionAF = (subNode == null) ? false : subNode.InnerText.Equals(XML_TRUE);

                    subNode = node.SelectSingleNode(XML_CHANNELFOCUS);
                    projecteinfo.m_bChannelFocus = (subNode == null) ? false : subNode.InnerText.Equals(XML_TRUE);

                    subNode = node.SelectSingleNode(XML_ALLCYCLEAF);
                    projecteinfo.m_bAllCycleFocus = (subNode == null) ? false : subNode.InnerText.Equals(XML_TRUE);

                    subNode = node.SelectSingleNode(XML_EXTENDEDAF);
                    projecteinfo.m_bExtendedRangeAF = (subNode == null) ? false : subNode.InnerText.Equals(XML_TRUE);

                    subNode = node.SelectSingleNode(XML_QUICKAF);
                    projecteinfo.m_bQuickModeAF = (subNode == null) ? false : subNode.InnerText.Equals(XML_TRUE);

                    subNode = node.SelectSingleNode(XML_WOUNDCALIBRATION);
                    projecteinfo.m_bWoundCalibration = (subNode == null) ? false : subNode.InnerText.Equals(XML_TRUE);
                }

                /* STAGE */
                rootsubNode = rootNode.SelectSingleNode(XML_STAGE);
                // ZEROPOINT, the three scale elements and LENS are all required, each with the
                // attributes read here.
                node = rootsubNode.SelectSingleNode(XML_ZEROPOINT);
                projecteinfo.m_ZeroPoint.X = int.Parse(node.Attributes[XML_X].Value);
                projecteinfo.m_ZeroPoint.Y = int.Parse(node.Attributes[XML_Y].Value);

                node = rootsubNode.SelectSingleNode(XML_SCALEX04);
                Size ScaleX04 = new Size(int.Parse(node.Attributes[XML_X].Value), int.Parse(node.Attributes[XML_Y].Value));

                node = rootsubNode.SelectSingleNode(XML_SCALEX10);
                Size ScaleX10 = new Size(int.Parse(node.Attributes[XML_X].Value), int.Parse(node.Attributes[XML_Y].Value));

                node = rootsubNode.SelectSingleNode(XML_SCALEX20);
                Size ScaleX20 = new Size(int.Parse(node.Attributes[XML_X].Value), int.Parse(node.Attributes[XML_Y].Value));

                // MagnificationInfo is built only when it is null, using camera mode LT365 and the
                // three scales from this file. If it already exists, the scales read here are not
                // applied to it.
                if (projecteinfo.m_MagnificationInfo == null) projecteinfo.m_MagnificationInfo = new Vessel.VIEWRESOLUTIONBYMAGNIFICATION(Information.CAMERATYPEMODE.LT365, ScaleX04, ScaleX10, ScaleX20);

                node = rootsubNode.SelectSingleNode(XML_LENS);
                // Lens text that matches none of the three leaves Magnification unchanged.
                if (node.Attributes[XML_MAGNIFICATION].Value == XML_LENS_X4) projecteinfo.m_MagnificationInfo.Magnification = Information.MAGNIFICATION.X4;
                else if (node.Attributes[XML_MAGNIFICATION].Value == XML_LENS_X10) projecteinfo.m_MagnificationInfo.Magnification = Information.MAGNIFICATION.X10;
                else if (node.Attributes[XML_MAGNIFICATION].Value == XML_LENS_X20) projecteinfo.m_MagnificationInfo.Magnification = Information.MAGNIFICATION.X20;

                // dishinfo supplies the grid size used for well indexes and is passed to each
                // Point. Zero origins and sizes are given.
                Vessel.VesselInfo dishinfo = Draw.Plate.GetVesselPreviewInfo(plateinfo,
                                                                            projecteinfo.m_ZeroPoint,
                                                                            projecteinfo.m_VesselType,
                                                                            new Point(0, 0),
                                                                            new Size(0, 0),
                                                                            new Point(0, 0),
                                                                            new Size(0, 0));

                /* WELL INFO */
                node = rootNode.SelectSingleNode(XML_WELLINFO);
                // nX and nY from the file drive the loops and the P numbers, while dishinfo's
                // sizes drive the well indexes.
                int nX = int.Parse(node.Attributes[XML_X].Value);
                int nY = int.Parse(node.Attributes[XML_Y].Value);

                bool isFlueidigm = projecteinfo.m_VesselType == Information.VESSELTYPE.FLUIDIGM || projecteinfo.m_VesselType == Information.VESSELTYPE.FLUIDIGM_HT;
                // For Fluidigm vessels the outer loop runs over nX and the inner loop over nY, and
                // each well is named P(j + 1 + i * nY). Plates are walked row by row with letter
                // names, as SetProjectInfo writes them.
                for (int i = 0; i < (isFlueidigm ? nX : nY); i++)
                {
                    for (int j = 0; j < (isFlueidigm ? nY : nX); j++)
                    {
                        // For the FLUIDIGM types this letter name is replaced below. Only plates
                        // keep the letter form.
                        string wellNoString = string.Format("{0}{1:00}", (char)(65 + i), j + 1);
                        // wellIndex is row-major and uses the grid width from dishinfo, which
                        // comes from the plate geometry and vessel type, not from the nX just read
                        // from the file. The two widths must agree. For row B and column 3 on 12
                        // columns: 1 * 12 + 2 + 1 = 15.
                        int wellIndex = i * dishinfo.nX + j + 1;
                        if (isFlueidigm)
                        {
                            wellNoString = "P" + (j + 1 + i * nY).ToString("00");
                            // The Fluidigm index counts down each column first and uses
                            // dishinfo.nY. With nY = 8, i = 1 and j = 2 give 2 + 8 + 1 = 11.
                            wellIndex = j + i * dishinfo.nY + 1;
                        }
                        childNode = node.SelectSingleNode(wellNoString);
                        // A well element missing from WELLINFO throws here. The catch below turns
                        // that into a false return for the whole load.
                        if (childNode.Attributes[XML_USED].Value == XML_TRUE)
                        {
                            // NUMBER must be present and numeric on every well marked as used.
                            int nCount = int.Parse(childNode.Attributes[XML_NUMBER].Value);
                            // Points are looked up as POINT1 to POINTn, with n taken from NUMBER,
                            // while SetProjectInfo names them by MoveIndex. A point whose
                            // MoveIndex is larger than its well's point count is never read.
                            for (int k = 1; k <= nCount; k++)
                            {
                                subNode = childNode.SelectSingleNode(XML_POINT + string.Format("{0}", k));
                                if (subNode != null)
                                {
                                    // The Point constructor receives X, Y, Z, the MOVEINDEX
                                    // attribute, the vessel info, the computed well index and the
                                    // well name. All four numbers must parse as int.
                                    Vessel.PlateInfo.Point p = new Vessel.PlateInfo.Point(int.Parse(subNode.Attributes[XML_X].Value), int.Parse(subNode.Attributes[XML_Y].Value), int.Parse(subNode.Attributes[XML_Z].Value), int.Parse(subNode.Attributes[XML_MOVEINDEX].Value), dishinfo, wellIndex, wellNoString);
                                    // Row takes the inner counter for plates and the outer counter
                                    // for Fluidigm layouts, and Column takes the other counter.
                                    p.Row = isFlueidigm ? i : j;
                                    p.Column = isFlueidigm ? j : i;
                                    // Points are appended in well-loop order, then in
                                    // POINT1-to-POINTn order within each well.
                                    pointinfo.Add(p);
                                }
                            }
                        }
                    }
                }

                node = rootNode.SelectSingleNode(XML_CHANNEL);
                // Each channel element must exist. A missing one throws and the load returns
                // false.
                for (int i = ((int)(Information.CHANNEL.BRIGHT)); i <= ((int)(Information.CHANNEL.DAPI)); i++) projecteinfo.m_bChannelSave[i] = node.SelectSingleNode(GetChannelXmlString((Information.CHANNEL)i)).InnerText == XML_TRUE;

                rootsubNode = rootNode.SelectSingleNode(XML_TIMELAPSE);
                // All three time values are required and parsed as int. ELAPSETIME is the value
                // that SetProjectElapseTime keeps up to date.
                projecteinfo.m_TotalTime = int.Parse(rootsubNode.SelectSingleNode(XML_TOTALTIME).InnerText);
                projecteinfo.m_ElapseTime = int.Parse(rootsubNode.SelectSingleNode(XML_ELAPSETIME).InnerText);
                projecteinfo.m_Interval = int.Parse(rootsubNode.SelectSingleNode(XML_INTERVAL).InnerText);

                // The image list and the cycle count are rebuilt from scratch on every load, so
                // nothing from an earlier load remains.
                projecteinfo.m_ImageInfo = new List<Information.PROJECTIMAGEINFO>();
                projecteinfo.m_Cycle = 0;
                node = rootsubNode.SelectSingleNode(XML_WELLINFO);
                nX = int.Parse(node.Attributes[XML_X].Value);
                nY = int.Parse(node.Attributes[XML_Y].Value);
                for (int i = 0; i < nY; i++)
                {
                    for (int j = 0; j < nX; j++)
                    {
                        Information.PROJECTIMAGEINFO tmpInfo = new Information.PROJECTIMAGEINFO();
                        // WEllINDEX holds a well name, not a number, for example "A01" for row 0
                        // and column 0.
                        tmpInfo.WEllINDEX = string.Format("{0}{1:00}", (char)(65 + i), j + 1);
                        // Here i is the row, so the P number is i + 1 + j * nY. This matches how
                        // SetProjectInfo names time-lapse wells.
                        if (isFlueidigm)
                            tmpInfo.WEllINDEX = "P" + (i + 1 + j * nY).ToString("00");

                        // Unlike the WELLINFO loop above, wells missing from the time-lapse list
                        // are skipped here.
                        childNode = node.SelectSingleNode(tmpInfo.WEllINDEX);
                        if (childNode == null)
                            continue;
                        // USED is required on each time-lapse well element that exists.
                        tmpInfo.bUsed = childNode.Attributes[XML_USED].Value == XML_TRUE;
                        if (tmpInfo.bUsed)
                        {
                            tmpInfo.IMAGECOUNT = new List<Information.IMAGECOUNTINFO>();
                            int nCount = int.Parse(childNode.Attributes[XML_NUMBER].Value);
                            for (int k = 1; k <= nCount; k++)
                            {
                                Information.IMAGECOUNTINFO info = new Information.IMAGECOUNTINFO();
                                // POINTINDEX runs from 1 to NUMBER, the same numbers as the POINT
                                // suffixes read here.
                                info.POINTINDEX = k;
                                subNode = childNode.SelectSingleNode(XML_POINT + string.Format("{0}", k));
                                if (subNode != null)
                                {
                                    for (int l = (int)(Information.CHANNEL.BRIGHT); l <= (int)(Information.CHANNEL.DAPI); l++)
                                    {
                                        // Every POINT must carry all four channel attributes, or
                                        // the load fails. SetProjectInfo writes them as "0".
                                        info.COUNT[l] = int.Parse(subNode.Attributes[GetChannelXmlString((Information.CHANNEL)l)].Value);
                                    }
                                    // The cycle count is the largest image count of any channel at
                                    // any point. Counts of 3, 5, 0 and 0 give 5.
                                    int nMaxCount = Math.Max(Math.Max(Math.Max(info.COUNT[0], info.COUNT[1]), info.COUNT[2]), info.COUNT[3]);
                                    if (projecteinfo.m_Cycle < nMaxCount) projecteinfo.m_Cycle = nMaxCount;
                                    tmpInfo.IMAGECOUNT.Add(info);
                                }
                            }

                        }
                        // Unused wells are added as well, with bUsed false and IMAGECOUNT not set.
                        projecteinfo.m_ImageInfo.Add(tmpInfo);
                    }
                }

                node = rootNode.SelectSingleNode(XML_SCANINFO);
                // SCANINFO and its USED child are required.
                projecteinfo.m_bScan = node.SelectSingleNode(XML_USED).InnerText == XML_TRUE;
                // Files with a single NSCAN element use it for both axes, so NSCAN 3 gives a 3 x 3
                // scan. NSCANX and NSCANY are read only when NSCAN is absent, and they are what
                // SetProjectInfo writes.
                if (node.SelectSingleNode(XML_NSCAN) != null)
                {
                    projecteinfo.m_nScanX = int.Parse(node.SelectSingleNode(XML_NSCAN).InnerText);
                    projecteinfo.m_nScanY = int.Parse(node.SelectSingleNode(XML_NSCAN).InnerText);
                }
                else
                {
                    projecteinfo.m_nScanX = int.Parse(node.SelectSingleNode(XML_NSCANX).InnerText);
                    projecteinfo.m_nScanY = int.Parse(node.SelectSingleNode(XML_NSCANY).InnerText);
                }

                projecteinfo.m_nOverlap = int.Parse(node.SelectSingleNode(XML_OVERLAP).InnerText);

                node = rootNode.SelectSingleNode(XML_CONFLUENCEINFO);
                // USED is required. WOUNDHEALING is optional and defaults to false.
                projecteinfo.m_bConfluence = node.SelectSingleNode(XML_USED).InnerText == XML_TRUE;
                if (node.SelectSingleNode(XML_WOUNDHEALING) == null) projecteinfo.m_bWoundHeling = false;
                else projecteinfo.m_bWoundHeling = node.SelectSingleNode(XML_WOUNDHEALING).InnerText == XML_TRUE;

                // These defaults apply when confluence is off or the elements are missing.
                // int.TryParse sets its out value to 0 when parsing fails, so text that is present
                // but unreadable gives 0, not these defaults.
                projecteinfo.m_nSensitivity = 9;
                projecteinfo.m_nBackGrounLevel = 2;

                if (projecteinfo.m_bConfluence)
                {
                    if (node.SelectSingleNode(XML_CONFLUENCESENSITIVITY) != null)
                        int.TryParse(node.SelectSingleNode(XML_CONFLUENCESENSITIVITY).InnerText, out projecteinfo.m_nSensitivity);
                    if (node.SelectSingleNode(XML_CONFLUENCEBACKGROUNDLEVEL) != null)
                        int.TryParse(node.SelectSingleNode(XML_CONFLUENCEBACKGROUNDLEVEL).InnerText, out projecteinfo.m_nBackGrounLevel);
                }


                node = rootNode.SelectSingleNode(XML_REALMOVIEINFO);
                // Without REALMOVIEINFO, recording is turned off and the other recording values
                // keep what ProjectInfo started with.
                if (node == null) projecteinfo.m_bRealAVIRecord = false;
                else
                {
                    // USED is required once REALMOVIEINFO exists. The three values below are read
                    // only when recording is on.
                    projecteinfo.m_bRealAVIRecord = node.SelectSingleNode(XML_USED).InnerText == XML_TRUE;
                    if (projecteinfo.m_bRealAVIRecord)
                    {
                        // Each value is read only when its element exists. A failed TryParse
                        // leaves 0, and an absent element keeps ProjectInfo's initial value.
                        if (node.SelectSingleNode(XML_RECORDTIME) != null)
                            int.TryParse(node.SelectSingleNode(XML_RECORDTIME).InnerText, out projecteinfo.m_nRealAVIRecord);
                        if (node.SelectSingleNode(XML_RECORDFPS) != null)
                            int.TryParse(node.SelectSingleNode(XML_RECORDFPS).InnerText, out projecteinfo.m_nRealAVIFPS);
                        if (node.SelectSingleNode(XML_ENCODEFPS) != null)
                            int.TryParse(node.SelectSingleNode(XML_ENCODEFPS).InnerText, out projecteinfo.m_nEncodingFPS);
                    }
                }
            }
            catch
            {
                return false;
            }
            // Reaching this line means every required element was found. Optional ones that were
            // missing were given their defaults above.
            return true;
        }

        public bool SetProjectElapseTime(double nElapseTime)
        {
            // m_bWriteXML is a busy flag, not a lock. A call made while it is set returns false at
            // once without writing, and the caller decides whether to retry. The flag is cleared
            // on both the success path and the failure path.
            if (m_bWriteXML) return false;
            m_bWriteXML = true;

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                // Load and Save both run inside the try, so a missing or locked file gives false
                // and clears the flag.
                doc.Load(XmlPath);

                XmlNode rootNode = null;
                XmlNode node = null;

                rootNode = doc.SelectSingleNode(XML_PROJECTINFO);
                // TIMELAPSE and its ELAPSETIME must already exist. The cast truncates toward zero,
                // so 125.9 is stored as 125.
                node = rootNode.SelectSingleNode(XML_TIMELAPSE);
                // The value is stored as a whole number, because LoadProjectInfo reads
                // ELAPSETIME with int.Parse.
                node.SelectSingleNode(XML_ELAPSETIME).InnerText = string.Format("{0}", (int)nElapseTime);

                doc.Save(XmlPath);
            }
            catch
            {
                m_bWriteXML = false;
                return false;
            }
            m_bWriteXML = false;

            return true;
        }

        public bool SetProjectElapseImageIndex(string WellNo, int MoveIndex, string xml_mode, int nImageIndex)
        {
            // WellNo is the time-lapse well name (the letter form, or the P number for Fluidigm).
            // MoveIndex is the point suffix, and xml_mode is a channel name from
            // GetChannelXmlString. Any missing element or attribute throws inside the try and
            // returns false without saving.
            if (m_bWriteXML) return false;
            m_bWriteXML = true;

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(XmlPath);

                XmlNode rootNode = null;
                XmlNode node = null;
                XmlNode childNode = null;

                rootNode = doc.SelectSingleNode(XML_PROJECTINFO);
                node = rootNode.SelectSingleNode(XML_TIMELAPSE);
                // WellNo "B03", MoveIndex 2 and xml_mode "GFP" address the GFP attribute on
                // TIMELAPSE/WELLINFO/B03/POINT2.
                childNode = node.SelectSingleNode(XML_WELLINFO).SelectSingleNode(WellNo).SelectSingleNode(XML_POINT + string.Format("{0}", MoveIndex));
                // Only an existing attribute is updated. This method creates no element or
                // attribute, so a missing one ends as false.
                childNode.Attributes[xml_mode].Value = string.Format("{0}", nImageIndex);

                // The whole project file is rewritten to change one counter.
                doc.Save(XmlPath);
            }
            catch
            {
                m_bWriteXML = false;
                return false;
            }
            m_bWriteXML = false;

            return true;
        }

        /// <summary>
        /// Returns false with nImageIndex -1 when the well or point is missing. A missing
        /// attribute, a non-numeric value or any other error also ends as false, because the catch
        /// takes everything. Reads through FileShare.ReadWrite so it can run while a writer has the
        /// file open.
        /// </summary>
        public bool GetProjectElapseImageIndex(string WellNo, int MoveIndex, string xml_mode, out int nImageIndex)
        {
            // -1 marks no result. It stays -1 when the well or point is missing, or when parsing
            // fails before the assignment.
            nImageIndex = -1;
            bool bSuccess = false;
            try
            {
                using (FileStream fs = new FileStream(XmlPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(fs);
                    // The document is fully in memory once Load returns, so the stream is no
                    // longer needed.
                    fs.Close();

                    XmlNode rootNode = null;
                    XmlNode node = null;
                    XmlNode childNode = null;
                    XmlNode subNode = null;

                    rootNode = doc.SelectSingleNode(XML_PROJECTINFO);
                    node = rootNode.SelectSingleNode(XML_TIMELAPSE);

                    // WELLINFO under TIMELAPSE must exist, and a missing one throws into the empty
                    // catch.
                    childNode = node.SelectSingleNode(XML_WELLINFO).SelectSingleNode(WellNo);
                    if (childNode != null)
                    {
                        subNode = childNode.SelectSingleNode(XML_POINT + string.Format("{0}", MoveIndex));
                        if (subNode != null)
                        {
                            // A missing attribute or non-numeric text throws here before bSuccess
                            // is set, so the result stays false.
                            nImageIndex = int.Parse(subNode.Attributes[xml_mode].Value);
                            bSuccess = true;
                        }
                        else bSuccess = false;
                    }
                    else bSuccess = false;

                    fs.Close();
                }
            }
            catch
            {
            }
            finally
            {
            }
            // Exceptions are swallowed, so callers see only false and cannot tell a missing well
            // from a bad file.
            return bSuccess;
        }

        /// <summary>
        /// Returns false without writing when m_bWriteXML is already set, or on any exception.
        /// Existing elements are updated in place, and new ones are created only where missing.
        /// </summary>
        public bool SetConfluenceValue(Project.ProjectInfo projecteinfo, Vessel.VesselInfo dishinfo, Dictionary<string, Algorithm.Confluence.ConfluenceValue> confluenceValueList)
        {
            if (m_bWriteXML) return false;
            m_bWriteXML = true;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(XmlPath);

                XmlNode rootNode = null;
                XmlNode node = null;
                XmlNode childNode = null;
                XmlNode subNode = null;
                XmlNode pointNode = null;
                XmlNode valueNode = null;

                rootNode = doc.SelectSingleNode(XML_PROJECTINFO);
                // CONFLUENCEINFO is created when missing, so this works on project files written
                // with confluence off.
                node = rootNode.SelectSingleNode(XML_CONFLUENCEINFO);
                // A CONFLUENCEINFO created here is attached to the root only at the end of the
                // method.
                if (node == null) node = doc.CreateElement(XML_CONFLUENCEINFO);
                // Each of the four settings is updated in place when present and appended when
                // absent, from the values in projecteinfo.
                if (node.SelectSingleNode(XML_USED) == null) node.AppendChild(CreateNode(doc, XML_USED, projecteinfo.m_bConfluence ? XML_TRUE : XML_FALSE));
                else node.SelectSingleNode(XML_USED).InnerText = projecteinfo.m_bConfluence ? XML_TRUE : XML_FALSE;
                if (node.SelectSingleNode(XML_WOUNDHEALING) == null) node.AppendChild(CreateNode(doc, XML_WOUNDHEALING, projecteinfo.m_bWoundHeling ? XML_TRUE : XML_FALSE));
                else node.SelectSingleNode(XML_WOUNDHEALING).InnerText = projecteinfo.m_bWoundHeling ? XML_TRUE : XML_FALSE;
                if (node.SelectSingleNode(XML_CONFLUENCESENSITIVITY) == null) node.AppendChild(CreateNode(doc, XML_CONFLUENCESENSITIVITY, string.Format("{0}", projecteinfo.m_nSensitivity)));
                else node.SelectSingleNode(XML_CONFLUENCESENSITIVITY).InnerText = string.Format("{0}", projecteinfo.m_nSensitivity);
                if (node.SelectSingleNode(XML_CONFLUENCEBACKGROUNDLEVEL) == null) node.AppendChild(CreateNode(doc, XML_CONFLUENCEBACKGROUNDLEVEL, string.Format("{0}", projecteinfo.m_nBackGrounLevel)));
                else node.SelectSingleNode(XML_CONFLUENCEBACKGROUNDLEVEL).InnerText = string.Format("{0}", projecteinfo.m_nBackGrounLevel);


                childNode = node.SelectSingleNode(XML_WELL);
                // A WELL created here is attached to CONFLUENCEINFO after the loops.
                if (childNode == null) childNode = doc.CreateElement(XML_WELL);
                if (childNode.Attributes[XML_X] == null) childNode.Attributes.Append(doc.CreateAttribute(XML_X));
                // The grid size is overwritten from dishinfo on every call, and LoadConfluenceData
                // later loops with it.
                childNode.Attributes[XML_X].Value = string.Format("{0}", dishinfo.nX);
                if (childNode.Attributes[XML_Y] == null) childNode.Attributes.Append(doc.CreateAttribute(XML_Y));
                childNode.Attributes[XML_Y].Value = string.Format("{0}", dishinfo.nY);

                for (int row = 0; row < dishinfo.nY; row++)
                {
                    for (int column = 0; column < dishinfo.nX; column++)
                    {
                        // Well names follow the same rule as SetProjectInfo, so existing well
                        // elements are found and reused.
                        string wellNoString = string.Format("{0}{1:00}", (char)(65 + row), column + 1);
                        if (projecteinfo.m_VesselType == Information.VESSELTYPE.FLUIDIGM || projecteinfo.m_VesselType == Information.VESSELTYPE.FLUIDIGM_HT)
                            wellNoString = "P" + (row + 1 + column * dishinfo.nY).ToString("00");
                        // The index compared with ConfluenceValue.WellIndex is row-major for
                        // plates and equals the column-major P number for Fluidigm. Row 1,
                        // column 2 on a 12-column plate gives 1 * 12 + 2 + 1 = 15.
                        int nWellIndex = row * dishinfo.nX + column + 1;
                        if (projecteinfo.m_VesselType == Information.VESSELTYPE.FLUIDIGM || projecteinfo.m_VesselType == Information.VESSELTYPE.FLUIDIGM_HT)
                            nWellIndex = row + 1 + column * dishinfo.nY;

                        // A well element created here is attached to WELL only after its points
                        // are filled.
                        subNode = childNode.SelectSingleNode(wellNoString);
                        if (subNode == null) subNode = doc.CreateElement(wellNoString);
                        if (subNode.Attributes[XML_USED] == null) subNode.Attributes.Append(doc.CreateAttribute(XML_USED));
                        // USED is reset to FALSE on every call and set back to TRUE only when this
                        // call's dictionary has a point for the well. NUMBER likewise counts only
                        // this call's points. POINT elements from earlier calls stay in the file.
                        subNode.Attributes[XML_USED].Value = XML_FALSE;

                        int nCount = 0;

                        // Every dictionary entry is checked for every well, so the work grows with
                        // the number of wells times the number of entries.
                        foreach (KeyValuePair<string, Algorithm.Confluence.ConfluenceValue> tmp in confluenceValueList)
                        {
                            if (tmp.Value.WellIndex == nWellIndex)
                            {
                                nCount++;
                                subNode.Attributes[XML_USED].Value = XML_TRUE;
                                Algorithm.Confluence.ConfluenceValue confluence = tmp.Value;


                                // Points are named by PointIndex, so writing the same point again
                                // updates its element instead of adding a new one.
                                pointNode = subNode.SelectSingleNode(XML_POINT + string.Format("{0}", confluence.PointIndex));
                                if (pointNode == null) pointNode = doc.CreateElement(XML_POINT + string.Format("{0}", confluence.PointIndex));
                                if (pointNode.Attributes[XML_VALUE] == null) pointNode.Attributes.Append(doc.CreateAttribute(XML_VALUE));
                                // VALUE holds the number of sample elements under the point. Each
                                // sample is named VALUE plus a six-digit number, so i = 0 gives
                                // VALUE000001.
                                pointNode.Attributes[XML_VALUE].Value = string.Format("{0}", confluence.nValue);
                                for (int i = (int)(Information.CHANNEL.BRIGHT); i <= (int)(Information.CHANNEL.DAPI); i++)
                                {
                                    if (pointNode.Attributes[GetChannelXmlString((Information.CHANNEL)i)] == null)
                                        pointNode.Attributes.Append(doc.CreateAttribute(GetChannelXmlString((Information.CHANNEL)i)));
                                    // The channel flags on the point come from projecteinfo's
                                    // current m_bChannelSave, and they decide which channels the
                                    // loader reads.
                                    pointNode.Attributes[GetChannelXmlString((Information.CHANNEL)i)].Value = projecteinfo.m_bChannelSave[i] ? XML_TRUE : XML_FALSE;
                                }

                                for (int i = 0; i < confluence.nValue; i++)
                                {
                                    // Sample i = 0 is VALUE000001 and i = 41 is VALUE000042,
                                    // padded to six digits.
                                    valueNode = pointNode.SelectSingleNode(XML_VALUE + string.Format("{0:000000}", i + 1));
                                    if (valueNode == null) valueNode = doc.CreateElement(XML_VALUE + string.Format("{0:000000}", i + 1));

                                    for (int j = (int)(Information.CHANNEL.BRIGHT); j <= (int)(Information.CHANNEL.DAPI); j++)
                                    {
                                        if (valueNode.Attributes[GetChannelXmlString((Information.CHANNEL)j)] == null) valueNode.Attributes.Append(doc.CreateAttribute(GetChannelXmlString((Information.CHANNEL)j)));
                                        // A channel that is not saved, or that has fewer than i +
                                        // 1 samples, gets "0".
                                        if (projecteinfo.m_bChannelSave[j] && confluence.Values[j].Count > i) valueNode.Attributes[GetChannelXmlString((Information.CHANNEL)j)].Value = string.Format("{0}", confluence.Values[j][i]);
                                        else valueNode.Attributes[GetChannelXmlString((Information.CHANNEL)j)].Value = "0";
                                    }
                                    // AppendChild on a node already under pointNode moves it to
                                    // the end instead of adding a copy, so repeated saves keep one
                                    // element per name.
                                    pointNode.AppendChild(valueNode);
                                }
                                // An existing point is moved to the end of its well. A new point
                                // is attached here for the first time.
                                subNode.AppendChild(pointNode);
                            }

                        }
                        if (subNode.Attributes[XML_NUMBER] == null) subNode.Attributes.Append(doc.CreateAttribute(XML_NUMBER));
                        // NUMBER counts this call's matching entries. A well with two entries gets
                        // NUMBER="2".
                        subNode.Attributes[XML_NUMBER].Value = string.Format("{0}", nCount);

                        childNode.AppendChild(subNode);
                    }
                }
                // A WELL created above is attached here. An existing WELL is only moved to the end
                // of CONFLUENCEINFO.
                node.AppendChild(childNode);
                // When CONFLUENCEINFO already existed, this only moves it to the end of
                // PROJECTINFO. A new one is attached here.
                rootNode.AppendChild(node);



                // Save runs only after every well is built, so an exception leaves the file
                // unchanged and clears the flag in the catch.
                doc.Save(XmlPath);
            }
            catch
            {
                m_bWriteXML = false;
                return false;
            }
            // The flag is cleared after a successful save, so the next writer on this instance can
            // proceed.
            m_bWriteXML = false;
            return true;
        }

        /// <summary>
        /// Opens with FileShare.ReadWrite, so the file can be read while another handle has it open
        /// for writing. There is no catch here: a missing file, malformed XML or a bad number
        /// throws. A file without CONFLUENCEINFO returns an empty dictionary and true.
        /// </summary>
        public bool LoadConfluenceData(Vessel.VesselInfo dishinfo, out Dictionary<string, Algorithm.Confluence.ConfluenceValue> confluenceValueList)
        {
            // The dictionary is created before the file is opened, so it is assigned even when the
            // method throws.
            confluenceValueList = new Dictionary<string, Algorithm.Confluence.ConfluenceValue>();
            using (FileStream fs = new FileStream(XmlPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(fs);

                XmlNode rootNode = null;
                XmlNode node = null;
                XmlNode childNode = null;
                XmlNode subNode = null;
                XmlNode pointNode = null;
                XmlNode valueNode = null;

                rootNode = doc.SelectSingleNode(XML_PROJECTINFO);
                // PROJECTINFO must be the root. A missing root throws on this line.
                node = rootNode.SelectSingleNode(XML_CONFLUENCEINFO);
                if (node != null)
                {
                    int nSensitivity = 0;
                    int nBackgroundLevel = 0;

                    // Both settings are optional. TryParse leaves 0 when the text cannot be read,
                    // and 0 is also kept when the element is missing.
                    if (node.SelectSingleNode(XML_CONFLUENCESENSITIVITY) != null &&
                        node.SelectSingleNode(XML_CONFLUENCESENSITIVITY).InnerText != null)
                        int.TryParse(node.SelectSingleNode(XML_CONFLUENCESENSITIVITY).InnerText, out nSensitivity);

                    if (node.SelectSingleNode(XML_CONFLUENCEBACKGROUNDLEVEL) != null &&
                        node.SelectSingleNode(XML_CONFLUENCEBACKGROUNDLEVEL).InnerText != null)
                        int.TryParse(node.SelectSingleNode(XML_CONFLUENCEBACKGROUNDLEVEL).InnerText, out nBackgroundLevel);

                    // WELL must exist whenever CONFLUENCEINFO does. SetProjectInfo leaves it out
                    // when confluence is off, and SetConfluenceValue always adds it.
                    childNode = node.SelectSingleNode(XML_WELL);
                    // WELL's X and Y give the grid, so X="12" and Y="8" visit 96 well names.
                    int nX = int.Parse(childNode.Attributes[XML_X].Value);
                    int nY = int.Parse(childNode.Attributes[XML_Y].Value);

                    for (int row = 0; row < nY; row++)
                    {
                        for (int column = 0; column < nX; column++)
                        {
                            string wellNoString = string.Format("{0}{1:00}", (char)(65 + row), column + 1);
                            // The plate index is row-major with the file's nX. Row 1, column 2
                            // with nX = 12 gives 15, the same index SetConfluenceValue uses.
                            int nWellIndex = row * nX + column + 1;
                            if (dishinfo.VesselType == Information.VESSELTYPE.FLUIDIGM || dishinfo.VesselType == Information.VESSELTYPE.FLUIDIGM_HT)
                            {
                                // On load the Fluidigm index is column-major and equals the P
                                // number. Row 2, column 1 with dishinfo.nY = 8 gives 11 and "P11".
                                // The nY used here is dishinfo's, not the one read from the file.
                                nWellIndex = row + 1 + column * dishinfo.nY;
                                wellNoString = "P" + nWellIndex.ToString("00");
                            }
                            subNode = childNode.SelectSingleNode(wellNoString);
                            if (subNode != null)
                            {
                                // USED must be present on each well element that exists, because a
                                // missing attribute throws.
                                if (subNode.Attributes[XML_USED].Value == XML_TRUE)
                                {
                                    // NUMBER must be numeric. Points are then read as POINT1 to
                                    // POINTn.
                                    int nPointCount = int.Parse(subNode.Attributes[XML_NUMBER].Value);
                                    for (int i = 0; i < nPointCount; i++)
                                    {
                                        pointNode = subNode.SelectSingleNode(XML_POINT + string.Format("{0}", i + 1));
                                        if (pointNode != null)
                                        {
                                            // VALUE must be present and numeric on each point
                                            // found, because it sets how many samples are looked
                                            // up.
                                            int nValue = int.Parse(pointNode.Attributes[XML_VALUE].Value);
                                            Algorithm.Confluence.ConfluenceValue ValueArr = new Algorithm.Confluence.ConfluenceValue();
                                            // There is one list per channel. A channel marked
                                            // anything but TRUE on the point keeps a null entry,
                                            // so readers of Values must check for null.
                                            ValueArr.Values = new List<double>[4];
                                            // WellIndex and PointIndex let callers match this
                                            // entry to the SetConfluenceValue entry that produced
                                            // it.
                                            ValueArr.WellIndex = nWellIndex;
                                            ValueArr.PointIndex = i + 1;
                                            // These take the stored sensitivity and background
                                            // level. A missing or unreadable value gives 0 here,
                                            // not the 9 and 2 that LoadProjectInfo uses.
                                            ValueArr.ConfluenceRange = nSensitivity;
                                            ValueArr.ConfluenceBase = nBackgroundLevel;

                                            ValueArr.nValue = nValue;
                                            // nValue comes from the point's VALUE attribute.
                                            // Missing VALUEnnnnnn children are skipped, so a list
                                            // can be shorter than nValue.
                                            for (int j = 0; j < nValue; j++)
                                            {
                                                valueNode = pointNode.SelectSingleNode(XML_VALUE + string.Format("{0:000000}", j + 1));
                                                if (valueNode != null)
                                                {
                                                    for (int k = (int)(Information.CHANNEL.BRIGHT); k <= (int)(Information.CHANNEL.DAPI); k++)
                                                        if (pointNode.Attributes[GetChannelXmlString((Information.CHANNEL)k)].Value == XML_TRUE)
                                                        {
                                                            if (ValueArr.Values[k] == null) ValueArr.Values[k] = new List<double>();
                                                            // Each sample is read with double.Parse,
                                                            // matching the doubles SetConfluenceValue
                                                            // formats.
                                                            ValueArr.Values[k].Add(double.Parse(valueNode.Attributes[GetChannelXmlString((Information.CHANNEL)k)].Value));
                                                        }
                                                }
                                            }
                                            // The key is the well name plus a five-digit point
                                            // index, so "B03" with point 2 gives "B0300002".
                                            // Dictionary.Add throws on a repeated key. Each well
                                            // and point pair is visited once.
                                            string Key = wellNoString;
                                            Key += string.Format("{0:00000}", ValueArr.PointIndex);

                                            // Entries are added in well-loop order, then in point
                                            // order within each well.
                                            confluenceValueList.Add(Key, ValueArr);
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
                // The using block also disposes the stream, so this Close only ends the read
                // earlier.
                fs.Close();
            }
            // Every path that returns reaches this line, so failures surface only as exceptions.
            return true;
        }


        /// <summary>
        /// All six outputs default to "UnKnown" and are replaced only by attributes present in the
        /// file. The search covers INFO1 to INFOn, with n taken from NUMBER, and uses the first
        /// entry whose NAME equals the literal below. Throws when the file is missing, is not valid
        /// XML, or lacks VERSIONINFO or INFO. Otherwise it always returns true.
        /// </summary>
        public bool LoadSystemVersionInfo(out string swVer,
                                                out string swPath,
                                                out string fwVer,
                                                out string fwPath,
                                                out string camVer,
                                                out string camPath)
        {
            // Every output is set before the file is opened, so each one is assigned even if the
            // method throws.
            swVer = "UnKnown";
            swPath = "UnKnown";
            fwVer = "UnKnown";
            fwPath = "UnKnown";
            camVer = "UnKnown";
            camPath = "UnKnown";
            using (FileStream fs = new FileStream(XmlPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(fs);

                XmlNode rootNode = null;
                XmlNode node = null;
                XmlNode childNode = null;
                XmlNode subNode = null;

                // VERSIONINFO must be the document element. Otherwise rootNode is null and the
                // next call throws.
                rootNode = doc.SelectSingleNode(XML_VERSIONINFO);
                node = rootNode.SelectSingleNode(XML_INFO);
                // Without NUMBER on INFO nothing is searched, and all six outputs stay "UnKnown".
                if (node.Attributes[XML_NUMBER] != null)
                {
                    int nInfoCount = int.Parse(node.Attributes[XML_NUMBER].Value);
                    for (int i = 0; i < nInfoCount; i++)
                    {
                        // Entries are children of INFO named INFO1, INFO2 and so on. Missing ones
                        // are skipped.
                        childNode = node.SelectSingleNode(XML_INFO + string.Format("{0}", i + 1));
                        if (childNode != null)
                        {
                            // The NAME match is exact and case-sensitive, and an entry without
                            // NAME is skipped.
                            if (childNode.Attributes[XML_NAME] != null && childNode.Attributes[XML_NAME].Value.Equals("JuLIStage"))
                            {
                                //- Find SW
                                subNode = childNode.SelectSingleNode(XML_SOFTWARE);
                                if (subNode != null)
                                {
                                    if (subNode.Attributes[XML_VERSION] != null)
                                        swVer = subNode.Attributes[XML_VERSION].Value;
                                    if (subNode.Attributes[XML_FILENAME] != null)
                                        swPath = subNode.Attributes[XML_FILENAME].Value;
                                }

                                //- Find FW
                                subNode = childNode.SelectSingleNode(XML_FIRMWARE);
                                if (subNode != null)
                                {
                                    if (subNode.Attributes[XML_VERSION] != null)
                                        fwVer = subNode.Attributes[XML_VERSION].Value;
                                    if (subNode.Attributes[XML_FILENAME] != null)
                                        fwPath = subNode.Attributes[XML_FILENAME].Value;
                                }

                                //- Find LUMENERA_API_DLL
                                subNode = childNode.SelectSingleNode(XML_LUMENERA_API_DLL);
                                if (subNode != null)
                                {
                                    if (subNode.Attributes[XML_VERSION] != null)
                                        camVer = subNode.Attributes[XML_VERSION].Value;
                                    if (subNode.Attributes[XML_FILENAME] != null)
                                        camPath = subNode.Attributes[XML_FILENAME].Value;
                                }
                                // The search stops at the first matching entry, so later entries
                                // with the same NAME are ignored.
                                break;
                            }
                        }
                    }
                }
            }

            // true is returned whether or not a matching entry was found. Callers tell the two
            // apart by the "UnKnown" values.
            return true;
        }


        /// <summary>
        /// Gives the element or attribute name for a channel. Values outside the four channels give
        /// "".
        /// </summary>
        public static string GetChannelXmlString(Information.CHANNEL channel)
        {
            // Matching is by enum value, so CHANNEL.GFP gives "GFP". The result is used as both an
            // element name and an attribute name.
            if (channel == Information.CHANNEL.BRIGHT) return XML_BRIGHT;
            else if (channel == Information.CHANNEL.GFP) return XML_GFP;
            else if (channel == Information.CHANNEL.RFP) return XML_RFP;
            else if (channel == Information.CHANNEL.DAPI) return XML_DAPI;
            else return "";
        }
        #endregion
    }
}

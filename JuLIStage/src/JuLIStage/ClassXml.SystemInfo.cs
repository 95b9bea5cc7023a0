/*
 * Reads the system settings XML at XmlPath into a set of out values, converts vessel names to and
 * from Global.VESSELTYPE, and rewrites the project name and path in that file. LoadSystemInfo
 * first gives every output a default, then loads the document and overwrites each value it finds
 * under the system-info root. It returns false when a required section (camera set, stage, motor
 * or matching) is missing or any read throws, and true otherwise, including when the root or
 * system node is absent. GetVesselTypeByString and GetVesselStringByType pair the same constants
 * with the same enum members, in opposite directions. SetProjectInfoName loads the same file,
 * edits the project nodes in place and saves it back.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Drawing;

namespace JuLIStage
{
    public partial class ClassXml
    {
        /// <summary>
        /// Returns true with defaults, true with file values, or false part way through; a false
        /// result can come with some outputs already read from the file and the rest still at their
        /// defaults. A missing or malformed file throws from doc.Load, which sits before the try,
        /// so that exception reaches the caller instead of becoming false.
        /// </summary>
        public bool LoadSystemInfo(out PREVIEWMODEINFO previewinfo, out string datapath, out Point ZeroPoint, out Size ScaleSizeX04, out Size ScaleSizeX10, out Size ScaleSizeX20, out MOTORPROFILE MotorMotion, out IMAGEMATCHPARAM ImageMatch, out Global.MAGNIFICATION Magnification, out Global.VESSELTYPE Vessel, out string ComName, out bool bZaxisMemory, out bool bMouseInverse, out bool bVersionCheck, out bool bInitPositionUse,  out int nCameraErrorAlarm, out int nCameraErrorSystemAlarm, out int nUVAlarm, out int nUVTime, out int nCameraResetSleep, out int nHeatingWatingTime, out int nHeatingWatingTime2, out bool bDisplayTime, out string[] keys)
        {
            // Every out value is assigned here before any return, because C# requires all out
            // parameters to be set on each exit path; the early returns below hand back exactly
            // these defaults.
            datapath = null;

            previewinfo = new PREVIEWMODEINFO();
            ScaleSizeX04 = new Size(0, 0);
            ScaleSizeX10 = new Size(0, 0);
            ScaleSizeX20 = new Size(0, 0);
            ZeroPoint = new Point(0, 0);

            MotorMotion = new MOTORPROFILE();
            ImageMatch = new IMAGEMATCHPARAM();
            Magnification = Global.MAGNIFICATION.X4;
            Vessel = Global.VESSELTYPE.WELL6;
            ComName = null;

            bZaxisMemory = false;
            bMouseInverse = false;
            // Version checking and the initial-position option default to on, so an absent element
            // means enabled, unlike the Z-axis and mouse flags, which default to off.
            bVersionCheck = true;

            bInitPositionUse = true;

            // These fallbacks are repeated in the TryParse branches below; changing a default here
            // without changing its twin there gives two different defaults for missing and
            // unparsable text.
            nCameraErrorAlarm = 10; // Default
            nCameraErrorSystemAlarm = 200; // Default
            nCameraResetSleep = 1000; // Default
            nUVAlarm = 4; // Default 4min
            nUVTime = 300; // Default 300sec
            nHeatingWatingTime = 20; // 20 sec
            nHeatingWatingTime2 = 60; //60sec
            bDisplayTime = true;

            // Slots are filled only for activation keys present in the file, at the indexes given
            // by the ACTIVATIONKEY constants; every other slot stays null.
            keys = new string[20];
       
            XmlDocument doc = new XmlDocument();
            // With no resolver, external resources such as DTDs or entities referenced by the file
            // are not fetched while loading.
            doc.XmlResolver = null;
            doc.Load(XmlPath);

            XmlNode root = null;
            XmlNode node1 = null;
            XmlNode node2 = null;
            XmlNode node3 = null;
            XmlNode node4 = null;

            try
            {
                // An absent root is treated as success, so the caller receives all defaults and a
                // true result.
                root = doc.SelectSingleNode(XML_SYSTEMINFO);
                if (root == null)
                    return true;

                //CAMERASET, STAGE
                node1 = root.SelectSingleNode(XML_SYSTEM);
                // If the system node is missing the whole block is skipped and the method still
                // returns true with defaults.
                if (node1 != null)
                {
                    {
                        node2 = node1.SelectSingleNode(XML_DATABASEPATH);
                        if (node2 != null)
                            datapath = node2.InnerText;

                        // Activation keys are optional one by one; a missing key element leaves
                        // its slot null without affecting the others.
                        node2 = node1.SelectSingleNode(XML_ACTIVATION);
                        if (node2 != null)
                        {
                            node3 = node2.SelectSingleNode(XML_ACTIVATION_KEY_CHR);
                            if (node3 != null)
                                keys[ACTIVATIONKEY.CHR] = node3.InnerText;

                            node3 = node2.SelectSingleNode(XML_ACTIVATION_KEY_SOS);
                            if (node3 != null)
                                keys[ACTIVATIONKEY.SOS] = node3.InnerText;

                            node3 = node2.SelectSingleNode(XML_ACTIVATION_KEY_MCS);
                            if (node3 != null)
                                keys[ACTIVATIONKEY.MCS] = node3.InnerText;

                            node3 = node2.SelectSingleNode(XML_ACTIVATION_KEY_SCRATCH_FUNCTION);
                            if (node3 != null)
                                keys[ACTIVATIONKEY.SCRATCHFUNCTION] = node3.InnerText;

                            node3 = node2.SelectSingleNode(XML_ACTIVATION_KEY_SPHEROIDSTAT);
                            if (node3 != null)
                                keys[ACTIVATIONKEY.SPHEROIDSTAT] = node3.InnerText;

                            node3 = node2.SelectSingleNode(XML_ACTIVATION_KEY_SCRATCHSTAT);
                            if (node3 != null)
                                keys[ACTIVATIONKEY.SCRATCHSTAT] = node3.InnerText;
                        }

                        node2 = node1.SelectSingleNode(XML_CAMERAERRORALERT);
                        if (node2 != null)
                        {
                            // TryParse writes 0 to the out variable when it fails, so the default
                            // has to be put back; for example empty text or "abc" gives false and
                            // 0, which is then reset to 10. An absent element keeps the default
                            // without parsing.
                            bool isNumber = int.TryParse(node2.InnerText, out nCameraErrorAlarm);
                            if (!isNumber) nCameraErrorAlarm = 10;
                        }

                        node2 = node1.SelectSingleNode(XML_CAMERAERRORSYSTEMALERT);
                        if (node2 != null)
                        {
                            bool isNumber = int.TryParse(node2.InnerText, out nCameraErrorSystemAlarm);
                            if (!isNumber) nCameraErrorSystemAlarm = 200;
                        }

                        node2 = node1.SelectSingleNode(XML_CAMERARESETSLEEP);
                        if (node2 != null)
                        {
                            bool isNumber = int.TryParse(node2.InnerText, out nCameraResetSleep);
                            if (!isNumber) nCameraResetSleep = 1000;
                        }

                        node2 = node1.SelectSingleNode(XML_UVALERT);
                        if (node2 != null)
                        {
                            bool isNumber = int.TryParse(node2.InnerText, out nUVAlarm);
                            if (!isNumber) nUVAlarm = 4;
                        }

                        node2 = node1.SelectSingleNode(XML_UVTIME);
                        if (node2 != null)
                        {
                            bool isNumber = int.TryParse(node2.InnerText, out nUVTime);
                            if (!isNumber) nUVTime = 300;
                        }

                        node2 = node1.SelectSingleNode(XML_HEATINGWATINGTIME);
                        if (node2 != null)
                        {
                            bool isNumber = int.TryParse(node2.InnerText, out nHeatingWatingTime);
                            if (!isNumber) nHeatingWatingTime = 20;
                        }

                        node2 = node1.SelectSingleNode(XML_HEATINGWATINGTIME2);
                        if (node2 != null)
                        {
                            bool isNumber = int.TryParse(node2.InnerText, out nHeatingWatingTime2);
                            if (!isNumber) nHeatingWatingTime2 = 60;
                        }

                        node2 = node1.SelectSingleNode(XML_DISPLAYTIME);
                        if (node2 != null)
                        {
                            // Present but not exactly equal to XML_TRUE (ordinal, case-sensitive)
                            // gives false; only an absent element keeps the default true.
                            bDisplayTime = (node2.InnerText.Equals(XML_TRUE));
                        }

                        //CAMERASET
                        node2 = node1.SelectSingleNode(XML_CAMERASET);
                        if (node2 != null)
                        {
                            // Reads channels 0 to 3 as Global.CHANNEL values. Each channel element
                            // and its exposure, gain and power attributes are required: a missing
                            // one or non-numeric text throws, and the catch below turns that into
                            // false after earlier channels were already stored.
                            for (int i = 0; i <= 3; ++i)
                            {
                                node3 = node2.SelectSingleNode(ClassFunctions.GetChannelXmlString((Global.CHANNEL)i));
                                previewinfo.CameraValue((Global.CHANNEL)i).EXPOSURE = Int32.Parse(node3.Attributes[XML_EXPOSURE].Value);
                                previewinfo.CameraValue((Global.CHANNEL)i).GAIN= Int32.Parse(node3.Attributes[XML_GAIN].Value);
                                previewinfo.CameraValue((Global.CHANNEL)i).LEDPOWER = Int32.Parse(node3.Attributes[XML_POWER].Value);

                                // The N, S and SS exposures are optional attributes; when absent,
                                // those fields of the camera value are left as the new
                                // PREVIEWMODEINFO had them.
                                if (node3.Attributes[XML_EXPOSURE_N] != null)
                                    previewinfo.CameraValue((Global.CHANNEL)i).EXPOSURE_N = Int32.Parse(node3.Attributes[XML_EXPOSURE_N].Value);

                                if (node3.Attributes[XML_EXPOSURE_S] != null)
                                    previewinfo.CameraValue((Global.CHANNEL)i).EXPOSURE_S = Int32.Parse(node3.Attributes[XML_EXPOSURE_S].Value);
                                if (node3.Attributes[XML_EXPOSURE_SS] != null)
                                    previewinfo.CameraValue((Global.CHANNEL)i).EXPOSURE_SS = Int32.Parse(node3.Attributes[XML_EXPOSURE_SS].Value);
                            }
                        }
                        else
                        {
                            // The camera set is mandatory; returning here leaves the stage, motor
                            // and matching outputs at their defaults.
                            return false;
                        }

                        //STAGE
                        node2 = node1.SelectSingleNode(XML_STAGE);
                        if (node2 != null)
                        {
                            node3 = node2.SelectSingleNode(XML_COMPORT);
                            if (node3 != null)
                            {
                                // A COMPORT element without a name attribute throws and ends the
                                // load with false.
                                ComName = node3.Attributes[XML_NAME].Value;
                            }

                            node3 = node2.SelectSingleNode(XML_MOUSEMODE);
                            if (node3 != null)
                            {
                                // Any mouse type other than XML_MOUSEINVERSE means normal
                                // direction; a missing type attribute throws.
                                bMouseInverse = (node3.Attributes[XML_MOUSETYPE].Value.Equals(XML_MOUSEINVERSE));
                            }

                            node3 = node2.SelectSingleNode(XML_VERSIONCHECK);
                            if (node3 != null)
                            {
                                bVersionCheck = (node3.Attributes[XML_USED].Value.Equals(XML_TRUE));
                            }

                            // The zero point, the three scale sizes, the magnification and the
                            // vessel type have no null checks, so each of these elements is
                            // required inside the stage node.
                            node3 = node2.SelectSingleNode(XML_ZEROPOINT);
                            ZeroPoint.X = Int32.Parse(node3.Attributes["X"].Value);
                            ZeroPoint.Y = Int32.Parse(node3.Attributes["Y"].Value);

                            node3 = node2.SelectSingleNode(XML_ZAXISMEMORY);
                            // Z-axis memory is reset to false when the element is absent, matching
                            // the default set above.
                            if (node3 != null)
                                bZaxisMemory = (node3.Attributes[XML_USED].Value == XML_TRUE);
                            else
                                bZaxisMemory = false;

                            node3 = node2.SelectSingleNode(XML_SCALEX04);
                            ScaleSizeX04 = new Size(Int32.Parse(node3.Attributes["X"].Value), Int32.Parse(node3.Attributes["Y"].Value));
                            node3 = node2.SelectSingleNode(XML_SCALEX10);
                            ScaleSizeX10 = new Size(Int32.Parse(node3.Attributes["X"].Value), Int32.Parse(node3.Attributes["Y"].Value));
                            node3 = node2.SelectSingleNode(XML_SCALEX20);
                            ScaleSizeX20 = new Size(Int32.Parse(node3.Attributes["X"].Value), Int32.Parse(node3.Attributes["Y"].Value));

                            // Unrecognised magnification text keeps the X4 default rather than
                            // failing.
                            node3 = node2.SelectSingleNode(XML_MAGNIFICATION);
                            if (node3.InnerText == XML_LENS_X4)
                                Magnification = Global.MAGNIFICATION.X4;
                            else if (node3.InnerText == XML_LENS_X10)
                                Magnification = Global.MAGNIFICATION.X10;
                            else if (node3.InnerText == XML_LENS_X20)
                                Magnification = Global.MAGNIFICATION.X20;

                            node3 = node2.SelectSingleNode(XML_VESSELTYPE);
                            // Unrecognised vessel text yields NONE, which replaces the WELL6
                            // default.
                            Vessel = GetVesselTypeByString(node3.InnerText);

                            // Both the element and its used attribute are optional; only when both
                            // exist does the value replace the default true.
                            node3 = node2.SelectSingleNode(XML_INITPOINT_USE);
                            if (node3 != null)
                            {
                                if (node3.Attributes[XML_USED] != null)
                                    bInitPositionUse = node3.Attributes[XML_USED].Value.Equals(XML_TRUE);
                            }
                        }
                        else
                        {
                            return false;
                        }

                        node2 = node1.SelectSingleNode(XML_MOTOR);
                        if (node2 != null)
                        {
                            // Single and multi profiles each need X, Y and Z children with speed,
                            // accelerate and reduction attributes. Speed is parsed as a byte, so
                            // it must lie in 0 to 255; for example 300 throws an
                            // OverflowException, which becomes false. The other two must fit in
                            // Int16.
                            node3 = node2.SelectSingleNode(XML_SINGLE);
                            node4 = node3.SelectSingleNode("X");
                            MotorMotion.XAxisSingleParam.Speed = byte.Parse(node4.Attributes[XML_SPEED].Value);
                            MotorMotion.XAxisSingleParam.Accelate = Int16.Parse(node4.Attributes[XML_ACCELATE].Value);
                            MotorMotion.XAxisSingleParam.Reduction = Int16.Parse(node4.Attributes[XML_REDUCTION].Value);
                            node4 = node3.SelectSingleNode("Y");
                            MotorMotion.YAxisSingleParam.Speed = byte.Parse(node4.Attributes[XML_SPEED].Value);
                            MotorMotion.YAxisSingleParam.Accelate = Int16.Parse(node4.Attributes[XML_ACCELATE].Value);
                            MotorMotion.YAxisSingleParam.Reduction = Int16.Parse(node4.Attributes[XML_REDUCTION].Value);
                            node4 = node3.SelectSingleNode("Z");
                            MotorMotion.ZAxisSingleParam.Speed = byte.Parse(node4.Attributes[XML_SPEED].Value);
                            MotorMotion.ZAxisSingleParam.Accelate = Int16.Parse(node4.Attributes[XML_ACCELATE].Value);
                            MotorMotion.ZAxisSingleParam.Reduction = Int16.Parse(node4.Attributes[XML_REDUCTION].Value);

                            node3 = node2.SelectSingleNode(XML_MULTI);
                            node4 = node3.SelectSingleNode("X");
                            MotorMotion.XAxisMultiParam.Speed = byte.Parse(node4.Attributes[XML_SPEED].Value);
                            MotorMotion.XAxisMultiParam.Accelate = Int16.Parse(node4.Attributes[XML_ACCELATE].Value);
                            MotorMotion.XAxisMultiParam.Reduction = Int16.Parse(node4.Attributes[XML_REDUCTION].Value);
                            node4 = node3.SelectSingleNode("Y");
                            MotorMotion.YAxisMultiParam.Speed = byte.Parse(node4.Attributes[XML_SPEED].Value);
                            MotorMotion.YAxisMultiParam.Accelate = Int16.Parse(node4.Attributes[XML_ACCELATE].Value);
                            MotorMotion.YAxisMultiParam.Reduction = Int16.Parse(node4.Attributes[XML_REDUCTION].Value);
                            node4 = node3.SelectSingleNode("Z");
                            MotorMotion.ZAxisMultiParam.Speed = byte.Parse(node4.Attributes[XML_SPEED].Value);
                            MotorMotion.ZAxisMultiParam.Accelate = Int16.Parse(node4.Attributes[XML_ACCELATE].Value);
                            MotorMotion.ZAxisMultiParam.Reduction = Int16.Parse(node4.Attributes[XML_REDUCTION].Value);
                        }
                        else
                        {
                            return false;
                        }

                        node2 = node1.SelectSingleNode(XML_MATCHING);
                        if (node2 != null)
                        {
                            // All three matching attributes are required; the interval attribute
                            // name is written literally as "INTERVAL" rather than through a
                            // constant.
                            ImageMatch.CompareSize = Int32.Parse(node2.Attributes[XML_COMPARESIZE].Value);
                            ImageMatch.CompareInterval = Int32.Parse(node2.Attributes["INTERVAL"].Value);
                            ImageMatch.SampleRate = Int32.Parse(node2.Attributes[XML_SAMPLESIZE].Value);
                        }
                        else
                        {
                            return false;
                        }
                    }
                }

            }
            catch
            {
                // Any exception inside the try, including null nodes and parse failures, becomes a
                // plain false with no detail kept.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Compares by exact, case-sensitive string equality in the order listed and returns the
        /// first match. Text equal to none of the constants, such as a different letter case, gives
        /// NONE.
        /// </summary>
        public Global.VESSELTYPE GetVesselTypeByString(string VesselString)
        {
            if (VesselString == XML_VESSELTYPE6)
                return Global.VESSELTYPE.WELL6;
            else if (VesselString == XML_VESSELTYPE12)
                return Global.VESSELTYPE.WELL12;
            else if (VesselString == XML_VESSELTYPE24)
                return Global.VESSELTYPE.WELL24;
            else if (VesselString == XML_VESSELTYPE48)
                return Global.VESSELTYPE.WELL48;
            else if (VesselString == XML_VESSELTYPE96)
                return Global.VESSELTYPE.WELL96;
            else if (VesselString == XML_VESSELTYPE384)
                return Global.VESSELTYPE.WELL384;
            else if (VesselString == XML_VESSELTYPE96WH)
                return Global.VESSELTYPE.WELL96WH;
            else if (VesselString == XML_VESSELTYPE_SLIDER)
                return Global.VESSELTYPE.SLIDER;

            else if (VesselString == XML_VESSELTYPE_DISH100)
                return Global.VESSELTYPE.DISH100;
            else if (VesselString == XML_VESSELTYPE_DISH60)
                return Global.VESSELTYPE.DISH60;
            else if (VesselString == XML_VESSELTYPE_DISH35)
                return Global.VESSELTYPE.DISH35;
            else if (VesselString == XML_VESSELTYPE_FLASK25)
                return Global.VESSELTYPE.FLASK25;
            else if (VesselString == XML_VESSELTYPE_FLASK75)
                return Global.VESSELTYPE.FLASK75;

            else if (VesselString == XML_VESSELTYPE_GLASS)
                return Global.VESSELTYPE.GLASS;
            else if (VesselString == XML_VESSELTYPE_CCHIP)
                return Global.VESSELTYPE.CCHIP;
            else if (VesselString == XML_VESSELTYPE_FLUIDIGM)
                return Global.VESSELTYPE.FLUIDIGM;
            else if (VesselString == XML_VESSELTYPE_FLUIDIGM_HT)
                return Global.VESSELTYPE.FLUIDIGM_HT;

            else return Global.VESSELTYPE.NONE;

        }

        /// <summary>
        /// Reverse of GetVesselTypeByString for the same seventeen members, so converting one of
        /// them to a string and back returns it unchanged. NONE or any other value gives
        /// XML_VESSELTYPE_UNKNOWN.
        /// </summary>
        public static string GetVesselStringByType(Global.VESSELTYPE vessel)
        {
            if (vessel == Global.VESSELTYPE.WELL6)
                return XML_VESSELTYPE6;
            else if (vessel == Global.VESSELTYPE.WELL12)
                return XML_VESSELTYPE12;
            else if (vessel == Global.VESSELTYPE.WELL24)
                return XML_VESSELTYPE24;
            else if (vessel == Global.VESSELTYPE.WELL48)
                return XML_VESSELTYPE48;
            else if (vessel == Global.VESSELTYPE.WELL96)
                return XML_VESSELTYPE96;
            else if (vessel == Global.VESSELTYPE.WELL384)
                return XML_VESSELTYPE384;
            else if (vessel == Global.VESSELTYPE.WELL96WH)
                return XML_VESSELTYPE96WH;
            else if (vessel == Global.VESSELTYPE.SLIDER)
                return XML_VESSELTYPE_SLIDER;

            else if (vessel == Global.VESSELTYPE.DISH100)
                return XML_VESSELTYPE_DISH100;
            else if (vessel == Global.VESSELTYPE.DISH60)
                return XML_VESSELTYPE_DISH60;
            else if (vessel == Global.VESSELTYPE.DISH35)
                return XML_VESSELTYPE_DISH35;
            else if (vessel == Global.VESSELTYPE.FLASK25)
                return XML_VESSELTYPE_FLASK25;
            else if (vessel == Global.VESSELTYPE.FLASK75)
                return XML_VESSELTYPE_FLASK75;

            else if (vessel == Global.VESSELTYPE.GLASS)
                return XML_VESSELTYPE_GLASS;
            else if (vessel == Global.VESSELTYPE.CCHIP)
                return XML_VESSELTYPE_CCHIP;
            else if (vessel == Global.VESSELTYPE.FLUIDIGM)
                return XML_VESSELTYPE_FLUIDIGM;
            else if (vessel == Global.VESSELTYPE.FLUIDIGM_HT)
                return XML_VESSELTYPE_FLUIDIGM_HT;

            else return XML_VESSELTYPE_UNKNOWN;
        }

        /// <summary>
        /// Rewrites only the text of the existing name and path nodes under the project node; it
        /// creates none, and it saves the whole file back to XmlPath.
        /// </summary>
        public void SetProjectInfoName(DirectoryInfo Folder)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(XmlPath);

            XmlNode root = doc.DocumentElement;
            XmlNode node1 = null;
            XmlNode node2 = null;

            root = doc.SelectSingleNode(XML_PROJECTINFO);
            // Without the project-info root the method returns before saving, leaving the file
            // untouched.
            if (root == null)
                return ;

            node1 = root.SelectSingleNode(XML_PROJECT);
            if (node1 != null)
            {
                node2 = node1.SelectSingleNode(XML_NAME);
                if (node2 != null)
                {
                    // Name is the folder's last segment and FullName its absolute path; a folder
                    // Run1 under Data gives "Run1" and a full path ending in "Data\Run1".
                    node2.InnerText = Folder.Name;
                    // The node is already a child of node1, so AppendChild moves it to the end of
                    // node1's children instead of adding a copy; the text change alone would
                    // already be in the document.
                    node1.AppendChild(node2);
                }

                node2 = node1.SelectSingleNode(XML_PATH);
                if (node2 != null)
                {
                    node2.InnerText = Folder.FullName;
                    node1.AppendChild(node2);
                }
            }
            // Likewise moves the existing project node to the end of the root's children.
            root.AppendChild(node1);
            // Writes the whole document back over the file it was loaded from.
            doc.Save(XmlPath);

        }


    }
}

/*
 * Reads and writes an XML settings file at XmlPath. It holds confluence measurements for each well
 * and point, the application's version details, and per-device values under a device-info section:
 * running time, UV sterilization time and alarm, and camera and serial reset counts. Every method
 * loads the whole file again, so no parsed document is kept between calls. Each device method
 * creates any missing device or value element and then saves the file, even when it only reads.
 * Two instance flags, one shared by running time, camera and serial errors and one by the UV
 * values, are raised by each device getter and setter, and a setter called while its flag is
 * raised returns at once without writing.
 */
using System.Xml;
using System.Collections.Generic;
using System.IO;
namespace JuLIStage
{
    public partial class ClassXml 
    {
        /// <summary>
        /// Builds one CONFLUENCEVALUE for each point of each used well, keyed by well name plus
        /// point number. The result is true whenever the method returns. A missing file, bad XML or
        /// a non-numeric required attribute comes out as an exception, never as false.
        /// </summary>
        public bool LoadConfluenceData(VESSELINFO dishinfo, out Dictionary<string, CONFLUENCEVALUE> confluenceValueList)
        {
            // The dictionary exists before the file is opened, so the caller gets an empty,
            // non-null dictionary when the project or confluence section is absent.
            confluenceValueList = new Dictionary<string, CONFLUENCEVALUE>();
            // FileShare.ReadWrite lets the file be read while another handle still holds it open
            // for reading or writing.
            using (FileStream fs = new FileStream(XmlPath, FileMode.Open, FileAccess.Read,
                FileShare.ReadWrite))
            {
                XmlDocument xmlDoc = new XmlDocument();
                // Clearing the resolver keeps Load from fetching external DTDs or entities that
                // the file refers to.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(fs);
                XmlNode mainNode = null;
                XmlNode confluenceNode = null;
                XmlNode wellNode = null;
                XmlNode childNode = null;
                XmlNode subChildNode = null;

                mainNode = xmlDoc.SelectSingleNode(XML_PROJECTINFO);
                if (mainNode != null)
                {
                    confluenceNode = mainNode.SelectSingleNode(XML_CONFLUENCEINFO);

                    if (confluenceNode != null)
                    {
                        // Both settings default to 0. They stay 0 when their node is absent, and
                        // int.TryParse also leaves 0 when the text is not an integer. Every value
                        // built below carries this same pair.
                        int nSensitivty = 0, nBackgroundLevel = 0;
                        if (confluenceNode.SelectSingleNode(XML_CONFLUENCESENSITIVITY) != null && confluenceNode.SelectSingleNode(XML_CONFLUENCESENSITIVITY).InnerText != null)
                        {
                            int.TryParse(confluenceNode.SelectSingleNode(XML_CONFLUENCESENSITIVITY).InnerText, out nSensitivty);
                        }
                        if (confluenceNode.SelectSingleNode(XML_CONFLUENCEBACKGROUNDLEVEL) != null && confluenceNode.SelectSingleNode(XML_CONFLUENCEBACKGROUNDLEVEL).InnerText != null)
                        {
                            int.TryParse(confluenceNode.SelectSingleNode(XML_CONFLUENCEBACKGROUNDLEVEL).InnerText, out nBackgroundLevel);
                        }
                        wellNode = confluenceNode.SelectSingleNode(XML_WELL);
                        // X is the column count and Y the row count. Both are read with int.Parse,
                        // so non-numeric text throws rather than defaulting.
                        int dishValue = int.Parse(wellNode.Attributes["X"].Value);
                        int dishrow = int.Parse(wellNode.Attributes["Y"].Value);
                        for (int row = 0; row < dishrow; row++)
                        {
                            for (int col = 0; col < dishValue; col++)
                            {
                                // A well name is a row letter plus a two-digit column. Row 1 with
                                // column index 2 gives "B03", and its flat index is 1 × X + 2 + 1,
                                // which is 15 when X is 12, counting from 1 in row-major order.
                                string nodeName = string.Format("{0}{1:00}", (char)('A' + row), col + 1);
                                int wellIndex = row * dishValue + col + 1;
                                childNode = wellNode.SelectSingleNode(nodeName);
                                // Only wells whose used attribute is exactly XML_TRUE are read.
                                // Any other text, or a well with no node, is skipped.
                                if (childNode != null && childNode.Attributes[XML_USED].Value == XML_TRUE)
                                {
                                    // The number attribute says how many point children to look
                                    // for. They are named XML_POINT followed by 1, 2, … with no
                                    // padding, and a missing point is skipped while later ones are
                                    // still tried.
                                    int npoints = int.Parse(childNode.Attributes[XML_NUMBER].Value);
                                    for (int k = 0; k < npoints; k++)
                                    {
                                        subChildNode = childNode.SelectSingleNode(XML_POINT + string.Format("{0}", k + 1));
                                        if (subChildNode != null)
                                        {
                                            // The point's value attribute is its count of time
                                            // samples. Each sample node is named XML_VALUE plus a
                                            // six-digit index, so the first has suffix "000001".
                                            int nTime = int.Parse(subChildNode.Attributes[XML_VALUE].Value);
                                            CONFLUENCEVALUE cv = new CONFLUENCEVALUE();
                                            // There is one list slot for each channel. A slot
                                            // stays null for any channel not enabled on this
                                            // point, so readers of Values must check each slot for
                                            // null.
                                            cv.Values = new List<int>[4];
                                            cv.WellIndex = wellIndex;
                                            cv.PointIndex = k + 1;
                                            cv.ConfluenceRange = nSensitivty;
                                            cv.ConfluenceBase = nBackgroundLevel;
                                            cv.nValue = nTime;

                                            // With nTime at 0 the loop does not run, and the entry
                                            // is still added with every channel slot null.
                                            for (int t = 0; t < nTime; t++)
                                            {

                                                XmlNode vnode = subChildNode.SelectSingleNode(XML_VALUE + string.Format("{0:000000}", t + 1));
                                                if (vnode != null)
                                                {
                                                    // A channel counts as enabled through an attribute
                                                    // on the point node, but its sample is read from the
                                                    // attribute of the same name on the value node. A
                                                    // missing value node adds nothing, so a list can
                                                    // hold fewer than nTime entries.
                                                    for (int l = (int)Global.CHANNEL.FIRST; l <= (int)Global.CHANNEL.FOUR; l++)
                                                    {
                                                        if (subChildNode.Attributes[ClassFunctions.GetChannelXmlString((Global.CHANNEL)l)].Value == XML_TRUE)
                                                        {
                                                            if (cv.Values[l] == null)
                                                            {
                                                                cv.Values[l] = new List<int>();
                                                            }
                                                            cv.Values[l].Add(int.Parse(
                                                                vnode.Attributes[ClassFunctions.GetChannelXmlString((Global.CHANNEL)l)].Value));
                                                        }
                                                    }

                                                }
                                            }
                                            // The key is the well name plus the point number in
                                            // five digits, so "B03" with point 1 gives "B0300001".
                                            // A key already present is replaced instead of making
                                            // Add throw.
                                            string keyname = nodeName + string.Format("{0:00000}", cv.PointIndex);
                                            if (confluenceValueList.ContainsKey(keyname))
                                            {
                                                confluenceValueList[keyname] = cv;
                                            }
                                            else
                                            {
                                                confluenceValueList.Add(keyname, cv);
                                            }
                                        }

                                    }

                                }
                            }

                        }

                    }
                }
                fs.Close();

            }
            return true;
        }

        /// <summary>
        /// Reports the version and file name of the software, the firmware and a third component,
        /// all taken from the entry whose name attribute matches a fixed application name. Each
        /// output stays "UnKnown" unless its attribute is found. The result is true whenever no
        /// exception is thrown.
        /// </summary>
        public bool LoadSystemVersionInfo(out string swVer, out string swPath, out string fwVer, out string fwPath,
            out string camVer,out string camPath)
        {
            swVer = "UnKnown";
            swPath = "UnKnown";
            fwVer = "UnKnown";
            fwPath = "UnKnown";
            camVer = "UnKnown";
            camPath = "UnKnown";
            using (FileStream fs = new FileStream(XmlPath, FileMode.Open, FileAccess.Read,
                            FileShare.ReadWrite))
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(fs);
                XmlNode mainNode = null;
                XmlNode childNode = null;
                XmlNode infoNode = null;
                XmlNode subinfoNode = null;
                mainNode = xmlDoc.SelectSingleNode(XML_VERSIONINFO);
                if (mainNode != null)
                {
                    childNode = mainNode.SelectSingleNode(XML_INFO);
                    // Without the info node or its number attribute the search is skipped and all
                    // six outputs keep "UnKnown".
                    if (childNode != null && childNode.Attributes != null && childNode.Attributes[XML_NUMBER] != null)
                    {
                        // The number attribute bounds the search over entries named XML_INFO plus
                        // 1 to count. A non-integer count throws.
                        int count = int.Parse(childNode.Attributes[XML_NUMBER].Value);
                        for (int i = 0; i < count; i++)
                        {
                            infoNode = childNode.SelectSingleNode(XML_INFO + string.Format("{0}", i + 1));
                            // The name match is exact and case-sensitive. The first matching entry
                            // wins, and the break below ends the search even if that entry lacks
                            // some sub-nodes.
                            if (infoNode != null && infoNode.Attributes[XML_NAME] != null &&
                                infoNode.Attributes[XML_NAME].Value.Equals("JuLIStage"))
                            {
                                subinfoNode = infoNode.SelectSingleNode(XML_SOFTWARE);
                                if (subinfoNode != null)
                                {
                                    if (subinfoNode.Attributes[XML_VERSION] != null)
                                    {
                                        swVer = subinfoNode.Attributes[XML_VERSION].Value;
                                      
                                    }

                                    if (subinfoNode.Attributes[XML_FILENAME] != null)
                                    {
                                        swPath = subinfoNode.Attributes[XML_FILENAME].Value;
                                      
                                    }
                                }
                                subinfoNode = infoNode.SelectSingleNode(XML_FIRMWARE);
                                if (subinfoNode != null)
                                {
                                    if (subinfoNode.Attributes[XML_VERSION] != null)
                                    {
                                        fwVer = subinfoNode.Attributes[XML_VERSION].Value;
                                       
                                    }

                                    if (subinfoNode.Attributes[XML_FILENAME] != null)
                                    {
                                        fwPath = subinfoNode.Attributes[XML_FILENAME].Value;
                                       
                                    }
                                }
                                // This third sub-node fills camVer and camPath in the same way as
                                // the two before it.
                                subinfoNode = infoNode.SelectSingleNode(XML_LUMENERA_API_DLL);
                                if (subinfoNode != null)
                                {
                                    if (subinfoNode.Attributes[XML_VERSION] != null)
                                    {
                                        camVer = subinfoNode.Attributes[XML_VERSION].Value;

                                    }

                                    if (subinfoNode.Attributes[XML_FILENAME] != null)
                                    {
                                        camPath = subinfoNode.Attributes[XML_FILENAME].Value;

                                    }
                                }
                                break;
                            }
                        }
                    }
                }
            }

                return true;
        }

        /// <summary>
        /// Registers a device in the device-info section and sets its running time to "0", which
        /// overwrites any time already stored for that serial. It raises no flag and catches
        /// nothing, so load or save errors reach the caller.
        /// </summary>
        public void AddDevice(string DeviceSerial)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(XmlPath);
            XmlNode mainNode = null;
            XmlNode childNode = null;
            XmlNode subChildNode = null;
            mainNode = xmlDoc.SelectSingleNode(XML_DEVICEINFO);
            // Trim('\0') strips NUL characters from both ends, so a serial taken from a fixed-size
            // buffer yields the same element name as a clean one. The leading prefix also keeps
            // the element name from starting with a digit, which XML names may not do.
            string strSerial = "MuviCyte" + DeviceSerial.Trim('\0');
            if (mainNode != null)
            {
                if (mainNode.SelectSingleNode(strSerial) == null)
                {
                    mainNode.AppendChild(xmlDoc.CreateElement(strSerial));
                }
                childNode = mainNode.SelectSingleNode(strSerial);
                if (childNode.SelectSingleNode(XML_RUNNINGTIME) == null)
                {
                    childNode.AppendChild(xmlDoc.CreateElement(XML_RUNNINGTIME));
                }
                subChildNode = childNode.SelectSingleNode(XML_RUNNINGTIME);
                subChildNode.InnerText = "0";
                // AppendChild on a node already in the tree moves it to the end of its parent
                // instead of copying it. These calls therefore keep a single element each but can
                // change the order of elements in the saved file.
                childNode.AppendChild(subChildNode);
                mainNode.AppendChild(childNode);
            }
            // The file is saved even when the device-info section is missing, in which case no
            // node is added.
            xmlDoc.Save(XmlPath);
        }

        /// <summary>
        /// Reading here also creates any missing device or running-time node and saves the file, so
        /// a get writes to disk. It returns -2 when the device-info section is absent, -1 when the
        /// stored text is not a number (including a node just created empty), and the parsed hours
        /// otherwise. If an exception is thrown, the result is -3, which the caller neither resets
        /// nor counts on from, so the stored time is left as it is.
        /// </summary>
        public double GetDeviceRunningTime(string DeviceSerial)
        {
            // The flag is raised without being checked, so a get always goes ahead. Its only
            // effect is to make the running-time, camera-error and serial-error setters return
            // early while this call runs.
            m_bDeviceRunningTime  = true;
            double ret = 0;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(XmlPath);
                XmlNode mainNode = null;
                XmlNode childNode = null;
                XmlNode subChildNode = null;
                // ret becomes -2 only after Load succeeds, so a failed load reaches the catch and
                // a missing section keeps -2.
                ret = -2;
                mainNode = xmlDoc.SelectSingleNode(XML_DEVICEINFO);
                string strSerial = "MuviCyte" + DeviceSerial.Trim('\0');
                if (mainNode != null)
                {
                    if (mainNode.SelectSingleNode(strSerial) == null)
                    {
                        mainNode.AppendChild(xmlDoc.CreateElement(strSerial));
                    }
                    childNode = mainNode.SelectSingleNode(strSerial);
                    if (childNode.SelectSingleNode(XML_RUNNINGTIME) == null)
                    {
                        childNode.AppendChild(xmlDoc.CreateElement(XML_RUNNINGTIME));
                    }
                    subChildNode = childNode.SelectSingleNode(XML_RUNNINGTIME);
                    // double.TryParse uses the current culture, as does the setter's ToString, so
                    // a value written and read under the same culture comes back unchanged.
                    if (!double.TryParse(subChildNode.InnerText, out ret))
                    {
                        ret = -1;
                    }
                    childNode.AppendChild(subChildNode);
                    mainNode.AppendChild(childNode);
                }
                // Saving happens even on this read, so every call rewrites the file.
                xmlDoc.Save(XmlPath);
            }
            catch
            {
                ret = -3;
            }
            m_bDeviceRunningTime = false;
            return ret;
        }

        /// <summary>
        /// Stores the running time as text under the device's element and creates any nodes that
        /// are missing.
        /// </summary>
        public void SetDeviceRunningTime(string DeviceSerial, double runningTime)
        {
            // Checking the flag first means a write that arrives while a running-time, camera or
            // serial get or set is in progress is dropped, not queued.
            if (m_bDeviceRunningTime)
            {
                return;
            }
            m_bDeviceRunningTime = true;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(XmlPath);
                XmlNode mainNode = null;
                XmlNode childNode = null;
                XmlNode subChildNode = null;
                mainNode = xmlDoc.SelectSingleNode(XML_DEVICEINFO);
                 string strSerial = "MuviCyte" + DeviceSerial.Trim('\0');
                if (mainNode != null)
                {
                    if (mainNode.SelectSingleNode(strSerial) == null)
                    {
                        mainNode.AppendChild(xmlDoc.CreateElement(strSerial));
                    }
                    childNode = mainNode.SelectSingleNode(strSerial);
                    if (childNode.SelectSingleNode(XML_RUNNINGTIME) == null)
                    {
                        childNode.AppendChild(xmlDoc.CreateElement(XML_RUNNINGTIME));
                    }
                    subChildNode = childNode.SelectSingleNode(XML_RUNNINGTIME);
                    subChildNode.InnerText = runningTime.ToString();
                    childNode.AppendChild(subChildNode);
                    mainNode.AppendChild(childNode);
                }
                xmlDoc.Save(XmlPath);
            }
            catch 
            {
                // If loading, editing or saving fails, the trimmed serial, without the prefix, and
                // the value are passed to DeviceFileCreate instead.
                string strSerial = DeviceSerial.Trim('\0');
                DeviceFileCreate(strSerial, runningTime);
            }
            // The flag is lowered after the catch so the next setter can run.
            m_bDeviceRunningTime = false;
        }
        /// <summary>
        /// Like the running-time getter, this creates and saves missing nodes. It returns -1 for an
        /// empty or non-numeric value and also -1 if an exception occurs.
        /// </summary>
        public double GetUVSterilizationTime(string DeviceSerial)
        {
            // This uses the UV flag, which is separate from the running-time flag, so UV calls and
            // running-time calls never block each other.
            m_bUVSterilizationTime = true;
            double ret = 0;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(XmlPath);
                XmlNode mainNode = null;
                XmlNode childNode = null;
                XmlNode subChildNode = null;
                mainNode = xmlDoc.SelectSingleNode(XML_DEVICEINFO);
                string strSerial = "MuviCyte" + DeviceSerial.Trim('\0');
                if (mainNode != null)
                {
                    if (mainNode.SelectSingleNode(strSerial) == null)
                    {
                        mainNode.AppendChild(xmlDoc.CreateElement(strSerial));
                    }
                    childNode = mainNode.SelectSingleNode(strSerial);
                    if (childNode.SelectSingleNode(XML_UVSTERILIZATION_TIME) == null)
                    {
                        childNode.AppendChild(xmlDoc.CreateElement(XML_UVSTERILIZATION_TIME));
                    }
                    subChildNode = childNode.SelectSingleNode(XML_UVSTERILIZATION_TIME);
                    // A node just created has empty text, which does not parse, so the first read
                    // for a new device returns -1.
                    if (subChildNode == null || !double.TryParse(subChildNode.InnerText, out ret))
                    {
                        ret = -1;
                    }
                    childNode.AppendChild(subChildNode);
                    mainNode.AppendChild(childNode);
                }
                xmlDoc.Save(XmlPath);
            }
            catch
            {
                ret = -1;
            }
            m_bUVSterilizationTime = false;
            return ret;
        }
        /// <summary>
        /// Reads the device's alarm state into bAlarm. It returns true once the file has been read
        /// and saved, or false with bAlarm left false if anything threw. Missing nodes are created
        /// and saved as in the other getters.
        /// </summary>
        public bool GetUVSterilizationAlarm(string DeviceSerial,out bool bAlarm)
        {
            m_bUVSterilizationTime = true;
            bAlarm = false;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(XmlPath);
                XmlNode mainNode = null;
                XmlNode childNode = null;
                XmlNode subChildNode = null;
                mainNode = xmlDoc.SelectSingleNode(XML_DEVICEINFO);
                string strSerial = "MuviCyte" + DeviceSerial.Trim('\0');
                if (mainNode != null)
                {
                    if (mainNode.SelectSingleNode(strSerial) == null)
                    {
                        mainNode.AppendChild(xmlDoc.CreateElement(strSerial));
                    }
                    childNode = mainNode.SelectSingleNode(strSerial);
                    if (childNode.SelectSingleNode(XML_UVSTERILIZATION_ALARM) == null)
                    {
                        childNode.AppendChild(xmlDoc.CreateElement(XML_UVSTERILIZATION_ALARM));
                    }
                    subChildNode = childNode.SelectSingleNode(XML_UVSTERILIZATION_ALARM);
                    if (subChildNode == null || subChildNode.InnerText == null)
                    {
                        bAlarm = true;
                        subChildNode.InnerText = (bAlarm ? XML_TRUE : XML_FALSE);
                    }
                    else
                    {
                        // Only text exactly equal to XML_TRUE counts as raised. Any other text,
                        // including empty text, gives false.
                        bAlarm = subChildNode.InnerText.Equals(XML_TRUE);
                    }
                    childNode.AppendChild(subChildNode);
                    mainNode.AppendChild(childNode);
                }
                xmlDoc.Save(XmlPath);
            }
            catch
            {
                // The flag is lowered on this early return as well, so later UV setters are not
                // blocked.
                m_bUVSterilizationTime = false;
                return false;
            }
            m_bUVSterilizationTime = false;
            return true;
        }
        /// <summary>
        /// Writes the UV time as text formatted in the current culture. It returns without writing
        /// while the UV flag is raised, and any exception is swallowed, so the caller learns
        /// nothing of a failed write.
        /// </summary>
        public void SetUVSterilizationTime(string DeviceSerial, double runningTime)
        {
            if (m_bUVSterilizationTime)
            {
                return;
            }
            m_bUVSterilizationTime = true;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(XmlPath);
                XmlNode mainNode = null;
                XmlNode childNode = null;
                XmlNode subChildNode = null;
                mainNode = xmlDoc.SelectSingleNode(XML_DEVICEINFO);
                string strSerial = "MuviCyte" + DeviceSerial.Trim('\0');
                if (mainNode != null)
                {
                    if (mainNode.SelectSingleNode(strSerial) == null)
                    {
                        mainNode.AppendChild(xmlDoc.CreateElement(strSerial));
                    }
                    childNode = mainNode.SelectSingleNode(strSerial);
                    if (childNode.SelectSingleNode(XML_UVSTERILIZATION_TIME) == null)
                    {
                        childNode.AppendChild(xmlDoc.CreateElement(XML_UVSTERILIZATION_TIME));
                    }
                    subChildNode = childNode.SelectSingleNode(XML_UVSTERILIZATION_TIME);
                    // The stored text is read back by GetUVSterilizationTime with double.TryParse
                    // under the same culture.
                    subChildNode.InnerText = runningTime.ToString();
                    childNode.AppendChild(subChildNode);
                    mainNode.AppendChild(childNode);
                }
                xmlDoc.Save(XmlPath);
            }
            catch
            {

            }
            m_bUVSterilizationTime = false;
        }
        /// <summary>
        /// Writes XML_TRUE or XML_FALSE so that the getter's exact comparison reads it back. It
        /// shares the UV flag with the time methods, so it is also dropped while a UV time get or
        /// set is running.
        /// </summary>
        public void SetUVSterilizationAlarm(string DeviceSerial, bool bAlarm)
        {
            if (m_bUVSterilizationTime)
            {
                return;
            }
            m_bUVSterilizationTime = true;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(XmlPath);
                XmlNode mainNode = null;
                XmlNode childNode = null;
                XmlNode subChildNode = null;
                mainNode = xmlDoc.SelectSingleNode(XML_DEVICEINFO);
                string strSerial = "MuviCyte" + DeviceSerial.Trim('\0');
                if (mainNode != null)
                {
                    if (mainNode.SelectSingleNode(strSerial) == null)
                    {
                        mainNode.AppendChild(xmlDoc.CreateElement(strSerial));
                    }
                    childNode = mainNode.SelectSingleNode(strSerial);
                    if (childNode.SelectSingleNode(XML_UVSTERILIZATION_ALARM) == null)
                    {
                        childNode.AppendChild(xmlDoc.CreateElement(XML_UVSTERILIZATION_ALARM));
                    }
                    subChildNode = childNode.SelectSingleNode(XML_UVSTERILIZATION_ALARM);
                    subChildNode.InnerText = (bAlarm?XML_TRUE:XML_FALSE);
                    childNode.AppendChild(subChildNode);
                    mainNode.AppendChild(childNode);
                }
                xmlDoc.Save(XmlPath);
            }
            catch
            {

            }
            m_bUVSterilizationTime = false;
        }
        /// <summary>
        /// Reads the camera hardware and software reset counters and creates any missing nodes on
        /// the way. A missing or non-integer counter reads as 0. If an exception is thrown, both read
        /// -3, as the running-time getter's result does, and the callers count on from neither. The
        /// return value is always 0, and the counts come only through the out parameters.
        /// </summary>
        public double GetDeviceCameraError(string DeviceSerial, out int nswreset, out int nhwreset)
        {
            // The camera counters use the running-time flag, so while this runs every
            // running-time, camera-error and serial-error setter returns early.
            m_bDeviceRunningTime = true;
            nswreset = 0;
            nhwreset = 0;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(XmlPath);
                XmlNode mainNode = null;
                XmlNode childNode = null;
                XmlNode subChildNode = null;
                XmlNode subChildNode2 = null;
                mainNode = xmlDoc.SelectSingleNode(XML_DEVICEINFO);
                if (mainNode!=null)
                {
                    string strSerial = "MuviCyte" + DeviceSerial.Trim('\0');
                    if (mainNode.SelectSingleNode(strSerial) == null)
                    {
                        mainNode.AppendChild(xmlDoc.CreateElement(strSerial));
                    }
                    childNode = mainNode.SelectSingleNode(strSerial);
                    if (childNode.SelectSingleNode(XML_CAMERAERROR) == null)
                    {
                        childNode.AppendChild(xmlDoc.CreateElement(XML_CAMERAERROR));
                    }
                    // The hardware counter is created and read before the software one, both under
                    // the camera-error element of this device.
                    subChildNode = childNode.SelectSingleNode(XML_CAMERAERROR);
                    if (subChildNode.SelectSingleNode(XML_HARDWARERESET) == null)
                    {
                        subChildNode.AppendChild(xmlDoc.CreateElement(XML_HARDWARERESET));
                    }
                    subChildNode2 = subChildNode.SelectSingleNode(XML_HARDWARERESET);
                    if (!int.TryParse(subChildNode2.InnerText, out nhwreset))
                    {
                        nhwreset = 0;
                    }
                    // Moving each counter to the end of the camera-error element, as AppendChild
                    // does, reorders the counters in the file without duplicating them.
                    subChildNode.AppendChild(subChildNode2);
                    if (subChildNode.SelectSingleNode(XML_SOFTWARERESET) == null)
                    {
                        subChildNode.AppendChild(xmlDoc.CreateElement(XML_SOFTWARERESET));
                    }
                    subChildNode2 = subChildNode.SelectSingleNode(XML_SOFTWARERESET);
                    if (!int.TryParse(subChildNode2.InnerText, out nswreset))
                    {
                        nswreset = 0;
                    }
                    subChildNode.AppendChild(subChildNode2);
                    childNode.AppendChild(subChildNode);
                    mainNode.AppendChild(childNode);
                }
                xmlDoc.Save(XmlPath);
            }
            catch
            {
                nswreset = -3;
                nhwreset = -3;
            }
            m_bDeviceRunningTime = false;
            // The fixed 0 carries no status. A caller can tell failure only by both counters
            // reading -3.
            return 0;
        }
        
        /// <summary>
        /// Overwrites one camera reset counter with nAlarm, the hardware counter when bHWreset is
        /// true and the software one otherwise. The caller passes the full new count, not an
        /// increment. Exceptions are swallowed, and the call is dropped while the running-time flag
        /// is raised.
        /// </summary>
        public void SetDeviceCameraError(string DeviceSerial, double nAlarm, bool bHWreset)
        {
            if (m_bDeviceRunningTime)
            {
                return;
            }
            m_bDeviceRunningTime = true;
            try
            {
                 XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(XmlPath);
                XmlNode mainNode = null;
                XmlNode childNode = null;
                XmlNode subChildNode = null;
                XmlNode subChildNode2 = null;
                mainNode = xmlDoc.SelectSingleNode(XML_DEVICEINFO);
                if (mainNode!=null)
                {
                    string strSerial = "MuviCyte" + DeviceSerial.Trim('\0');
                    if (mainNode.SelectSingleNode(strSerial) == null)
                    {
                        mainNode.AppendChild(xmlDoc.CreateElement(strSerial));
                    }
                    childNode = mainNode.SelectSingleNode(strSerial);
                    if (childNode.SelectSingleNode(XML_CAMERAERROR) == null)
                    {
                        childNode.AppendChild(xmlDoc.CreateElement(XML_CAMERAERROR));
                    }
                    subChildNode = childNode.SelectSingleNode(XML_CAMERAERROR);
                    if (bHWreset)
                    {
                        if (subChildNode.SelectSingleNode(XML_HARDWARERESET) == null)
                        {
                            subChildNode.AppendChild(xmlDoc.CreateElement(XML_HARDWARERESET));
                        }
                        subChildNode2 = subChildNode.SelectSingleNode(XML_HARDWARERESET);
                    }
                    else
                    {
                        if (subChildNode.SelectSingleNode(XML_SOFTWARERESET) == null)
                        {
                            subChildNode.AppendChild(xmlDoc.CreateElement(XML_SOFTWARERESET));
                        }
                        subChildNode2 = subChildNode.SelectSingleNode(XML_SOFTWARERESET);
                    }
                    if (subChildNode2!=null)
                    {
                        // nAlarm is a double written with ToString, while the getter parses with
                        // int.TryParse. So 3 is stored as "3" and reads back as 3, but 2.5 would
                        // read back as 0.
                        subChildNode2.InnerText = nAlarm.ToString();
                        subChildNode.AppendChild(subChildNode2);
                    }
                    childNode.AppendChild(subChildNode);
                    mainNode.AppendChild(childNode);
                }
                xmlDoc.Save(XmlPath);
            }
            catch
            {

            }
            // The flag is lowered after the swallowed catch, so a failed write does not block
            // later setters.
            m_bDeviceRunningTime = false;
        }

        /// <summary>
        /// This mirrors the camera-error getter but works under the serial-error node. Counters
        /// default to 0 and read -3 after an exception, and the return value is always 0.
        /// </summary>
        public double GetDeviceSerialError(string DeviceSerial, out int nswreset, out int nhwreset)
        {
            // The serial counters also use the running-time flag, so they block, and are blocked
            // by, running-time and camera calls in the same way.
            m_bDeviceRunningTime = true;
            nswreset = 0;
            nhwreset = 0;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(XmlPath);
                XmlNode mainNode = null;
                XmlNode childNode = null;
                XmlNode subChildNode = null;
                XmlNode subChildNode2 = null;
                mainNode = xmlDoc.SelectSingleNode(XML_DEVICEINFO);
                if (mainNode!=null)
                {
                    string strSerial = "MuviCyte" + DeviceSerial.Trim('\0');
                    if (mainNode.SelectSingleNode(strSerial) == null)
                    {
                        mainNode.AppendChild(xmlDoc.CreateElement(strSerial));
                    }
                    childNode = mainNode.SelectSingleNode(strSerial);
                    if (childNode.SelectSingleNode(XML_SERIALERROR) == null)
                    {
                        childNode.AppendChild(xmlDoc.CreateElement(XML_SERIALERROR));
                    }
                    // The serial-error element holds its own hardware and software counters,
                    // separate from the camera ones, under the same device element.
                    subChildNode = childNode.SelectSingleNode(XML_SERIALERROR);
                    if (subChildNode.SelectSingleNode(XML_HARDWARERESET) == null)
                    {
                        subChildNode.AppendChild(xmlDoc.CreateElement(XML_HARDWARERESET));
                    }
                    subChildNode2 = subChildNode.SelectSingleNode(XML_HARDWARERESET);
                    if (!int.TryParse(subChildNode2.InnerText, out nhwreset))
                    {
                        nhwreset = 0;
                    }
                    subChildNode.AppendChild(subChildNode2);
                    if (subChildNode.SelectSingleNode(XML_SOFTWARERESET) == null)
                    {
                        subChildNode.AppendChild(xmlDoc.CreateElement(XML_SOFTWARERESET));
                    }
                    subChildNode2 = subChildNode.SelectSingleNode(XML_SOFTWARERESET);
                    if (!int.TryParse(subChildNode2.InnerText, out nswreset))
                    {
                        nswreset = 0;
                    }
                    subChildNode.AppendChild(subChildNode2);
                    childNode.AppendChild(subChildNode);
                    mainNode.AppendChild(childNode);
                }
                xmlDoc.Save(XmlPath);
            }
            catch
            {
                nswreset = -3;
                nhwreset = -3;
            }
            m_bDeviceRunningTime = false;
            return 0;
        }

        /// <summary>
        /// Works like the camera-error setter but under the serial-error element. bHWreset picks
        /// the hardware counter, otherwise the software one, and nAlarm replaces the stored count.
        /// </summary>
        public void SetDeviceSerialError(string DeviceSerial, double nAlarm, bool bHWreset)
        {
            if (m_bDeviceRunningTime)
            {
                return;
            }
            m_bDeviceRunningTime = true;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(XmlPath);
                XmlNode mainNode = null;
                XmlNode childNode = null;
                XmlNode subChildNode = null;
                XmlNode subChildNode2 = null;
                mainNode = xmlDoc.SelectSingleNode(XML_DEVICEINFO);
                if (mainNode!=null)
                {
                    string strSerial = "MuviCyte" + DeviceSerial.Trim('\0');
                    if (mainNode.SelectSingleNode(strSerial) == null)
                    {
                        mainNode.AppendChild(xmlDoc.CreateElement(strSerial));
                    }
                    childNode = mainNode.SelectSingleNode(strSerial);
                    if (childNode.SelectSingleNode(XML_SERIALERROR) == null)
                    {
                        childNode.AppendChild(xmlDoc.CreateElement(XML_SERIALERROR));
                    }
                    subChildNode = childNode.SelectSingleNode(XML_SERIALERROR);
                    if (bHWreset)
                    {
                        if (subChildNode.SelectSingleNode(XML_HARDWARERESET) == null)
                        {
                            subChildNode.AppendChild(xmlDoc.CreateElement(XML_HARDWARERESET));
                        }
                        subChildNode2 = subChildNode.SelectSingleNode(XML_HARDWARERESET);
                    }
                    else
                    {
                        if (subChildNode.SelectSingleNode(XML_SOFTWARERESET) == null)
                        {
                            subChildNode.AppendChild(xmlDoc.CreateElement(XML_SOFTWARERESET));
                        }
                        subChildNode2 = subChildNode.SelectSingleNode(XML_SOFTWARERESET);
                    }
                    if (subChildNode2!=null)
                    {
                        // The value is written with culture-formatted ToString, and only whole
                        // values read back through the getter's int.TryParse.
                        subChildNode2.InnerText = nAlarm.ToString();
                        subChildNode.AppendChild(subChildNode2);
                    }
                    childNode.AppendChild(subChildNode);
                    mainNode.AppendChild(childNode);
                }
                xmlDoc.Save(XmlPath);
            }
            catch
            {

            }
            // The flag is lowered after the swallowed catch, so a failed write does not leave
            // later setters blocked.
            m_bDeviceRunningTime = false;
        }
    }
}

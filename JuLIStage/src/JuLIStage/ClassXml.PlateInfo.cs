/*
 * Reads and writes stage and plate settings in the XML file at XmlPath, loading a fresh
 * XmlDocument on every call and, for the two setters, saving the whole document back afterwards.
 * SetInitPositionUse and SetPlateInfo walk down from a fixed root element, creating each missing
 * element or attribute on the way, so the same path works on a file that lacks the branch.
 * LoadPlateInfo walks the numbered vendor elements under the plate root and rebuilds one PLATEINFO
 * per vendor, with one PLATE per vessel element found. No state is kept between calls beyond what
 * is in the file, so the setters and the loader meet only through XmlPath.
 */
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;

namespace JuLIStage
{
    public partial class ClassXml
    {
        /// <summary>
        /// Stores bUse as the used attribute of the init-point element under system and stage,
        /// creating the system, stage and init-point elements and the attribute when they are
        /// absent. Nothing is changed if the document's root is not the system-info element, but
        /// the file is still saved.
        /// </summary>
        public void SetInitPositionUse(bool bUse)
        {
            // Each call reloads the file, so edits saved by the other methods since the last call
            // are picked up; Load throws if the file is missing or is not well-formed XML, and
            // nothing is saved in that case.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(XmlPath);

            // These start null and are each filled by a find-or-create step below, so after the
            // root check none of them is null when used.
            XmlNode rootNode = null;
            XmlNode systemNode = null;
            XmlNode stageNode = null;
            XmlNode initPointUseNode = null;

            // Selecting from the document matches only a root element of this name; if the root
            // has another name the block is skipped and no branch is created.
            rootNode = xmlDoc.SelectSingleNode(XML_SYSTEMINFO) as XmlNode;
            if (rootNode != null)
            {
                // Find-or-create: SelectSingleNode returns the first matching child, so if the
                // file holds two system elements only the first is used, and a new one is created
                // only when there are none; the reselect below then works for both cases.
                if (rootNode.SelectSingleNode(XML_SYSTEM) == null)
                {
                    rootNode.AppendChild(xmlDoc.CreateElement(XML_SYSTEM));
                }
                systemNode = rootNode.SelectSingleNode(XML_SYSTEM) as XmlNode;

                if (systemNode.SelectSingleNode(XML_STAGE) == null)
                {
                    systemNode.AppendChild(xmlDoc.CreateElement(XML_STAGE));
                }
                stageNode = systemNode.SelectSingleNode(XML_STAGE) as XmlNode;

                // Same find-or-create step one level deeper, giving a path root, system, stage,
                // init-point element.
                if (stageNode.SelectSingleNode(XML_INITPOINT_USE) == null)
                {
                    stageNode.AppendChild(xmlDoc.CreateElement(XML_INITPOINT_USE));
                }
                initPointUseNode = stageNode.SelectSingleNode(XML_INITPOINT_USE) as XmlNode;

                // The attribute is added empty only when missing, so the assignment below always
                // has a target.
                if (initPointUseNode.Attributes[XML_USED] == null)
                {
                    initPointUseNode.Attributes.Append(xmlDoc.CreateAttribute(XML_USED));
                }
                // The flag is stored as one of two fixed strings rather than as the bool's own
                // text.
                initPointUseNode.Attributes[XML_USED].Value = bUse == true ? XML_TRUE : XML_FALSE;

                // AppendChild on a node that is already in the tree first removes it from its
                // place, so these three calls add no duplicates; they move each node to the end of
                // its parent's children.
                stageNode.AppendChild(initPointUseNode);
                systemNode.AppendChild(stageNode);
                rootNode.AppendChild(systemNode);
            }

            // Save writes the whole loaded document back over XmlPath, including parts this method
            // did not touch.
            xmlDoc.Save(XmlPath);
        }
        /// <summary>
        /// Writes one vendor's name and the geometry of one vessel type into the vendor element
        /// numbered no + 1 under the plate-info root. Only the first PLATE in PlateInfo.Plate whose
        /// VesselType equals setType is written; the other vessel elements already in the file are
        /// left as they were. PlateInfo.Plate must not be null, since the foreach would throw on
        /// it.
        /// </summary>
        public void SetPlateInfo(PLATEINFO PlateInfo, int no, Global.VESSELTYPE setType)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(XmlPath);

            XmlNode plateInfoNode = null;
            XmlNode plateVenderNode = null;
            XmlNode vesselTypeNode = null;

            // If the document's root is not the plate-info element, nothing is created and the
            // file is saved as loaded.
            plateInfoNode = xmlDoc.SelectSingleNode(XML_PLATEINFO) as XmlNode;
            if (plateInfoNode != null)
            {
                // The vendor container shares its name with the numbered vendor elements below it,
                // which take the same name plus a number.
                if (plateInfoNode.SelectSingleNode(XML_PLATEVENDERINFO) == null)
                {
                    plateInfoNode.AppendChild(xmlDoc.CreateElement(XML_PLATEVENDERINFO));
                }
                plateVenderNode = plateInfoNode.SelectSingleNode(XML_PLATEVENDERINFO) as XmlNode;

                // The caller's index is zero-based and the element suffix is one-based, so no = 0
                // gives the vendor-info name followed by "1" and no = 2 gives it followed by "3";
                // LoadPlateInfo builds the same names from its loop index plus one.
                string platename = XML_PLATEVENDERINFO + string.Format("{0}", (no + 1));
                if (plateVenderNode.SelectSingleNode(platename) == null)
                {
                    plateVenderNode.AppendChild(xmlDoc.CreateElement(platename));
                }
                vesselTypeNode = plateVenderNode.SelectSingleNode(platename) as XmlNode;

                // The vendor name is written even when no plate of setType is found, so a call can
                // add a named vendor element with no vessel child.
                if (vesselTypeNode.Attributes[XML_NAME] == null)
                {
                    vesselTypeNode.Attributes.Append(xmlDoc.CreateAttribute(XML_NAME));
                }
                vesselTypeNode.Attributes[XML_NAME].Value = PlateInfo.Vender;

                // Order in PlateInfo.Plate matters only for duplicates: with two entries of
                // setType, only the first is written because of the break below.
                foreach (PLATEINFO.PLATE plate in PlateInfo.Plate)
                {
                    if (plate.VesselType == setType)
                    {
                        // The element name comes from GetVesselStringByType; LoadPlateInfo finds
                        // the element again only if that name is one of the fixed vessel element
                        // names it queries.
                        string vessel = GetVesselStringByType(setType);

                        // Find-or-create for the vessel element, so writing the same type twice
                        // updates one element instead of adding a second.
                        if (vesselTypeNode.SelectSingleNode(vessel) == null)
                        {
                            vesselTypeNode.AppendChild(xmlDoc.CreateElement(vessel));
                        }
                        XmlNode node = vesselTypeNode.SelectSingleNode(vessel) as XmlNode;

                        // Each of the eight attributes uses the same find-or-create step before
                        // its value is set, so existing values are overwritten in place.
                        if (node.Attributes[XML_COLUMNOFFSET] == null)
                        {
                            node.Attributes.Append(xmlDoc.CreateAttribute(XML_COLUMNOFFSET));
                        }
                        // The offset's X goes into the column attribute and Y into the row
                        // attribute; LoadPlateInfo rebuilds the Point with the column value as X
                        // and the row value as Y, so the pair round-trips, and both are read back
                        // with int.Parse.
                        node.Attributes[XML_COLUMNOFFSET].Value = string.Format("{0}", plate.m_OffSet.X);

                        if (node.Attributes[XML_ROWOFFSET] == null)
                        {
                            node.Attributes.Append(xmlDoc.CreateAttribute(XML_ROWOFFSET));
                        }
                        node.Attributes[XML_ROWOFFSET].Value = string.Format("{0}", plate.m_OffSet.Y);

                        if (node.Attributes[XML_SPACINGX] == null)
                        {
                            node.Attributes.Append(xmlDoc.CreateAttribute(XML_SPACINGX));
                        }
                        // Spacing is stored with its fraction, and LoadPlateInfo parses it back as
                        // a double. For example, a spacing of 12.7 is stored as "12.7" and reads
                        // back as 12.7.
                        node.Attributes[XML_SPACINGX].Value = string.Format("{0}", plate.m_SpacingX);

                        if (node.Attributes[XML_SPACINGY] == null)
                        {
                            node.Attributes.Append(xmlDoc.CreateAttribute(XML_SPACINGY));
                        }
                        // The Y spacing is written the same way as the X spacing and is read back
                        // as a double too.
                        node.Attributes[XML_SPACINGY].Value = string.Format("{0}", plate.m_SpacingY);

                        // All four radius attributes are read back with int.Parse, so each written
                        // value must format as a whole number, such as "40", for LoadPlateInfo to
                        // load the vendor without a FormatException.
                        if (node.Attributes[XML_UPRADIUSX] == null)
                        {
                            node.Attributes.Append(xmlDoc.CreateAttribute(XML_UPRADIUSX));
                        }
                        node.Attributes[XML_UPRADIUSX].Value = string.Format("{0}", plate.m_UpRadiusX);

                        if (node.Attributes[XML_BOTTOMRADIUSX] == null)
                        {
                            node.Attributes.Append(xmlDoc.CreateAttribute(XML_BOTTOMRADIUSX));
                        }
                        // The bottom X radius attribute takes m_RadiusX and the bottom Y radius
                        // attribute below takes m_RadiusY, while the up radii come from
                        // m_UpRadiusX and m_UpRadiusY.
                        node.Attributes[XML_BOTTOMRADIUSX].Value = string.Format("{0}", plate.m_RadiusX);

                        if (node.Attributes[XML_UPRADIUSY] == null)
                        {
                            node.Attributes.Append(xmlDoc.CreateAttribute(XML_UPRADIUSY));
                        }
                        node.Attributes[XML_UPRADIUSY].Value = string.Format("{0}", plate.m_UpRadiusY);

                        if (node.Attributes[XML_BOTTOMRADIUSY] == null)
                        {
                            node.Attributes.Append(xmlDoc.CreateAttribute(XML_BOTTOMRADIUSY));
                        }
                        node.Attributes[XML_BOTTOMRADIUSY].Value = string.Format("{0}", plate.m_RadiusY);

                        // The node is already a child here, so this only moves it to the end of
                        // the vendor element's children.
                        vesselTypeNode.AppendChild(node);

                        break;
                    }
                }
                // Like the calls in SetInitPositionUse, these re-appends move existing nodes to
                // the end of their parents rather than adding copies.
                plateVenderNode.AppendChild(vesselTypeNode);
                plateInfoNode.AppendChild(plateVenderNode);
            }

            // The whole document is written back over XmlPath after the update.
            xmlDoc.Save(XmlPath);
        }

        /// <summary>
        /// Replaces the contents of PlateInfos with one PLATEINFO per named vendor element found
        /// under the plate-info root, each holding a PLATE for every known vessel element present.
        /// It returns true on every path that does not throw; a missing file, malformed XML, a
        /// missing vessel attribute or an unparsable number raises an exception instead of
        /// returning false.
        /// </summary>
        public bool LoadPlateInfo(ref List<PLATEINFO> PlateInfos)
        {
            // The list is emptied before the file is read, so if loading throws partway,
            // PlateInfos is left holding only the vendors added before the failure.
            PlateInfos.Clear();

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(XmlPath);

            XmlNode plateInfoNode = null;
            XmlNode plateVenderNode = null;
            XmlNode vesselTypeNode = null;
            XmlNode vesselNode = null;

            plateInfoNode = xmlDoc.SelectSingleNode(XML_PLATEINFO) as XmlNode;
            if (plateInfoNode != null)
            {
                // Without the vendor container, the method returns true with an empty list.
                plateVenderNode = plateInfoNode.SelectSingleNode(XML_PLATEVENDERINFO) as XmlNode;
                if (plateVenderNode != null)
                {
                    int cnt = 0;
                    // The vendor count comes from the number attribute on the container; when the
                    // attribute is absent cnt stays 0 and no vendor is loaded, and a non-integer
                    // value makes int.Parse throw.
                    if (plateVenderNode.Attributes != null && plateVenderNode.Attributes[XML_NUMBER] != null)
                    {
                        cnt = (int)int.Parse(plateVenderNode.Attributes[XML_NUMBER].Value);
                    }
                    // Vendors are looked up by name, not by walking the children, so numbering
                    // gaps are skipped: with a count of "3" and only elements 1 and 3 present, the
                    // list ends up with two entries, and an element numbered 4 would be ignored.
                    for (int i = 0; i < cnt; i++)
                    {
                        string platename = XML_PLATEVENDERINFO + string.Format("{0}", (i + 1));
                        vesselTypeNode = plateVenderNode.SelectSingleNode(platename) as XmlNode;

                        if (vesselTypeNode != null)
                        {
                            PLATEINFO plateInfo = new PLATEINFO();
                            // A vendor element without the name attribute is skipped entirely,
                            // even if it has vessel children.
                            if (vesselTypeNode.Attributes[XML_NAME] != null)
                            {
                                plateInfo.Vender = vesselTypeNode.Attributes[XML_NAME].Value;

                                // This ensures the list exists whatever the constructor leaves in
                                // Plate, and the Clear makes it empty before the vessel lookups
                                // add to it.
                                if (plateInfo.Plate == null)
                                {
                                    plateInfo.Plate = new List<PLATEINFO.PLATE>();
                                }
                                plateInfo.Plate.Clear();

                                // Each vessel lookup takes the first child of that name; null
                                // means this vendor has no entry for that type and it is skipped.
                                // Once the element exists, all eight attributes must be present,
                                // because a missing one yields null and its Value access throws.
                                vesselNode = vesselTypeNode.SelectSingleNode(XML_VESSELTYPE6) as XmlNode;
                                if (vesselNode != null)
                                {
                                    plateInfo.Plate.Add(new PLATEINFO.PLATE(
                                                            Global.VESSELTYPE.WELL6,
                                                            new Point((int)int.Parse(vesselNode.Attributes[XML_COLUMNOFFSET].Value),
                                                                      (int)int.Parse(vesselNode.Attributes[XML_ROWOFFSET].Value)),
                                                            (double)double.Parse(vesselNode.Attributes[XML_SPACINGX].Value),
                                                            (double)double.Parse(vesselNode.Attributes[XML_SPACINGY].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_UPRADIUSX].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_BOTTOMRADIUSX].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_UPRADIUSY].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_BOTTOMRADIUSY].Value)
													        ));
                                }
                                // The lookups are independent ifs, not an else-if chain, so a
                                // vendor holding both 6-well and 12-well elements gets two PLATE
                                // entries.
                                vesselNode = vesselTypeNode.SelectSingleNode(XML_VESSELTYPE12) as XmlNode;
                                if (vesselNode != null)
                                {
                                    plateInfo.Plate.Add(new PLATEINFO.PLATE(
                                                            Global.VESSELTYPE.WELL12,
                                                            new Point((int)int.Parse(vesselNode.Attributes[XML_COLUMNOFFSET].Value),
                                                                      (int)int.Parse(vesselNode.Attributes[XML_ROWOFFSET].Value)),
                                                            (double)double.Parse(vesselNode.Attributes[XML_SPACINGX].Value),
                                                            (double)double.Parse(vesselNode.Attributes[XML_SPACINGY].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_UPRADIUSX].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_BOTTOMRADIUSX].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_UPRADIUSY].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_BOTTOMRADIUSY].Value)
													        ));
                                }
                                // Plate entries follow the fixed order of these lookups, not
                                // document order: if the 96-well element comes before the 24-well
                                // one in the file, the 24-well entry is still added first.
                                vesselNode = vesselTypeNode.SelectSingleNode(XML_VESSELTYPE24) as XmlNode;
                                if (vesselNode != null)
                                {
                                    plateInfo.Plate.Add(new PLATEINFO.PLATE(
                                                            Global.VESSELTYPE.WELL24,
                                                            new Point((int)int.Parse(vesselNode.Attributes[XML_COLUMNOFFSET].Value),
                                                                      (int)int.Parse(vesselNode.Attributes[XML_ROWOFFSET].Value)),
                                                            (double)double.Parse(vesselNode.Attributes[XML_SPACINGX].Value),
                                                            (double)double.Parse(vesselNode.Attributes[XML_SPACINGY].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_UPRADIUSX].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_BOTTOMRADIUSX].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_UPRADIUSY].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_BOTTOMRADIUSY].Value)
													        ));
                                }
                                // Offsets and radii go through int.Parse, so a value such as
                                // "12.5" throws a FormatException here; only the two spacing
                                // values accept fractions.
                                vesselNode = vesselTypeNode.SelectSingleNode(XML_VESSELTYPE48) as XmlNode;
                                if (vesselNode != null)
                                {
                                    plateInfo.Plate.Add(new PLATEINFO.PLATE(
                                                            Global.VESSELTYPE.WELL48,
                                                            new Point((int)int.Parse(vesselNode.Attributes[XML_COLUMNOFFSET].Value),
                                                                      (int)int.Parse(vesselNode.Attributes[XML_ROWOFFSET].Value)),
                                                            (double)double.Parse(vesselNode.Attributes[XML_SPACINGX].Value),
                                                            (double)double.Parse(vesselNode.Attributes[XML_SPACINGY].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_UPRADIUSX].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_BOTTOMRADIUSX].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_UPRADIUSY].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_BOTTOMRADIUSY].Value)
													        ));
                                }
                                // The plain 96-well type and the 96WH type are separate element
                                // names, looked up separately; one does not stand in for the
                                // other.
                                vesselNode = vesselTypeNode.SelectSingleNode(XML_VESSELTYPE96) as XmlNode;
                                if (vesselNode != null)
                                {
                                    plateInfo.Plate.Add(new PLATEINFO.PLATE(
                                                            Global.VESSELTYPE.WELL96,
                                                            new Point((int)int.Parse(vesselNode.Attributes[XML_COLUMNOFFSET].Value),
                                                                      (int)int.Parse(vesselNode.Attributes[XML_ROWOFFSET].Value)),
                                                            (double)double.Parse(vesselNode.Attributes[XML_SPACINGX].Value),
                                                            (double)double.Parse(vesselNode.Attributes[XML_SPACINGY].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_UPRADIUSX].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_BOTTOMRADIUSX].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_UPRADIUSY].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_BOTTOMRADIUSY].Value)
													        ));
                                }
                                // Arguments are passed in the same order in every block: type,
                                // offset Point of column and row, X and Y spacing, up and bottom X
                                // radius, then up and bottom Y radius.
                                vesselNode = vesselTypeNode.SelectSingleNode(XML_VESSELTYPE384) as XmlNode;
                                if (vesselNode != null)
                                {
                                    plateInfo.Plate.Add(new PLATEINFO.PLATE(
                                                            Global.VESSELTYPE.WELL384,
                                                            new Point((int)int.Parse(vesselNode.Attributes[XML_COLUMNOFFSET].Value),
                                                                      (int)int.Parse(vesselNode.Attributes[XML_ROWOFFSET].Value)),
                                                            (double)double.Parse(vesselNode.Attributes[XML_SPACINGX].Value),
                                                            (double)double.Parse(vesselNode.Attributes[XML_SPACINGY].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_UPRADIUSX].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_BOTTOMRADIUSX].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_UPRADIUSY].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_BOTTOMRADIUSY].Value)
													        ));
                                }
                                // This is the second 96-well variant, mapped to WELL96WH.
                                vesselNode = vesselTypeNode.SelectSingleNode(XML_VESSELTYPE96WH) as XmlNode;
                                if (vesselNode != null)
                                {
                                    plateInfo.Plate.Add(new PLATEINFO.PLATE(
                                                            Global.VESSELTYPE.WELL96WH,
                                                            new Point((int)int.Parse(vesselNode.Attributes[XML_COLUMNOFFSET].Value),
                                                                      (int)int.Parse(vesselNode.Attributes[XML_ROWOFFSET].Value)),
                                                            (double)double.Parse(vesselNode.Attributes[XML_SPACINGX].Value),
                                                            (double)double.Parse(vesselNode.Attributes[XML_SPACINGY].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_UPRADIUSX].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_BOTTOMRADIUSX].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_UPRADIUSY].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_BOTTOMRADIUSY].Value)
													        ));
                                }
                                // Dish types carry the same eight attributes as the well plates,
                                // and SetPlateInfo writes all of them for any type, so none can be
                                // left out here.
                                vesselNode = vesselTypeNode.SelectSingleNode(XML_VESSELTYPE_DISH100) as XmlNode;
                                if (vesselNode != null)
                                {
                                    plateInfo.Plate.Add(new PLATEINFO.PLATE(
                                                            Global.VESSELTYPE.DISH100,
                                                            new Point((int)int.Parse(vesselNode.Attributes[XML_COLUMNOFFSET].Value),
                                                                      (int)int.Parse(vesselNode.Attributes[XML_ROWOFFSET].Value)),
                                                            (double)double.Parse(vesselNode.Attributes[XML_SPACINGX].Value),
                                                            (double)double.Parse(vesselNode.Attributes[XML_SPACINGY].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_UPRADIUSX].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_BOTTOMRADIUSX].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_UPRADIUSY].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_BOTTOMRADIUSY].Value)
													        ));
                                }
                                // Like every type, this one adds at most one entry per vendor,
                                // since only the first element of this name is read.
                                vesselNode = vesselTypeNode.SelectSingleNode(XML_VESSELTYPE_DISH60) as XmlNode;
                                if (vesselNode != null)
                                {
                                    plateInfo.Plate.Add(new PLATEINFO.PLATE(
                                                            Global.VESSELTYPE.DISH60,
                                                            new Point((int)int.Parse(vesselNode.Attributes[XML_COLUMNOFFSET].Value),
                                                                      (int)int.Parse(vesselNode.Attributes[XML_ROWOFFSET].Value)),
                                                            (double)double.Parse(vesselNode.Attributes[XML_SPACINGX].Value),
                                                            (double)double.Parse(vesselNode.Attributes[XML_SPACINGY].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_UPRADIUSX].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_BOTTOMRADIUSX].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_UPRADIUSY].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_BOTTOMRADIUSY].Value)
													        ));
                                }
                                // Same read as the other dish sizes, mapped to DISH35.
                                vesselNode = vesselTypeNode.SelectSingleNode(XML_VESSELTYPE_DISH35) as XmlNode;
                                if (vesselNode != null)
                                {
                                    plateInfo.Plate.Add(new PLATEINFO.PLATE(
                                                            Global.VESSELTYPE.DISH35,
                                                            new Point((int)int.Parse(vesselNode.Attributes[XML_COLUMNOFFSET].Value),
                                                                      (int)int.Parse(vesselNode.Attributes[XML_ROWOFFSET].Value)),
                                                            (double)double.Parse(vesselNode.Attributes[XML_SPACINGX].Value),
                                                            (double)double.Parse(vesselNode.Attributes[XML_SPACINGY].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_UPRADIUSX].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_BOTTOMRADIUSX].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_UPRADIUSY].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_BOTTOMRADIUSY].Value)
													        ));
                                }
                                // The slider element is read with the same attribute set and
                                // mapped to SLIDER.
                                vesselNode = vesselTypeNode.SelectSingleNode(XML_VESSELTYPE_SLIDER) as XmlNode;
                                if (vesselNode != null)
                                {
                                    plateInfo.Plate.Add(new PLATEINFO.PLATE(
                                                            Global.VESSELTYPE.SLIDER,
                                                            new Point((int)int.Parse(vesselNode.Attributes[XML_COLUMNOFFSET].Value),
                                                                      (int)int.Parse(vesselNode.Attributes[XML_ROWOFFSET].Value)),
                                                            (double)double.Parse(vesselNode.Attributes[XML_SPACINGX].Value),
                                                            (double)double.Parse(vesselNode.Attributes[XML_SPACINGY].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_UPRADIUSX].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_BOTTOMRADIUSX].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_UPRADIUSY].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_BOTTOMRADIUSY].Value)
													        ));
                                }
                                // The two flask sizes are distinct element names, mapped to
                                // FLASK25 here and FLASK75 below.
                                vesselNode = vesselTypeNode.SelectSingleNode(XML_VESSELTYPE_FLASK25) as XmlNode;
                                if (vesselNode != null)
                                {
                                    plateInfo.Plate.Add(new PLATEINFO.PLATE(
                                                            Global.VESSELTYPE.FLASK25,
                                                            new Point((int)int.Parse(vesselNode.Attributes[XML_COLUMNOFFSET].Value),
                                                                      (int)int.Parse(vesselNode.Attributes[XML_ROWOFFSET].Value)),
                                                            (double)double.Parse(vesselNode.Attributes[XML_SPACINGX].Value),
                                                            (double)double.Parse(vesselNode.Attributes[XML_SPACINGY].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_UPRADIUSX].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_BOTTOMRADIUSX].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_UPRADIUSY].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_BOTTOMRADIUSY].Value)
													        ));
                                }
                                vesselNode = vesselTypeNode.SelectSingleNode(XML_VESSELTYPE_FLASK75) as XmlNode;
                                if (vesselNode != null)
                                {
                                    plateInfo.Plate.Add(new PLATEINFO.PLATE(
                                                            Global.VESSELTYPE.FLASK75,
                                                            new Point((int)int.Parse(vesselNode.Attributes[XML_COLUMNOFFSET].Value),
                                                                      (int)int.Parse(vesselNode.Attributes[XML_ROWOFFSET].Value)),
                                                            (double)double.Parse(vesselNode.Attributes[XML_SPACINGX].Value),
                                                            (double)double.Parse(vesselNode.Attributes[XML_SPACINGY].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_UPRADIUSX].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_BOTTOMRADIUSX].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_UPRADIUSY].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_BOTTOMRADIUSY].Value)
													        ));
                                }
                                // The glass element maps to GLASS with the same eight parsed
                                // values.
                                vesselNode = vesselTypeNode.SelectSingleNode(XML_VESSELTYPE_GLASS) as XmlNode;
                                if (vesselNode != null)
                                {
                                    plateInfo.Plate.Add(new PLATEINFO.PLATE(
                                                            Global.VESSELTYPE.GLASS,
                                                            new Point((int)int.Parse(vesselNode.Attributes[XML_COLUMNOFFSET].Value),
                                                                      (int)int.Parse(vesselNode.Attributes[XML_ROWOFFSET].Value)),
                                                            (double)double.Parse(vesselNode.Attributes[XML_SPACINGX].Value),
                                                            (double)double.Parse(vesselNode.Attributes[XML_SPACINGY].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_UPRADIUSX].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_BOTTOMRADIUSX].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_UPRADIUSY].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_BOTTOMRADIUSY].Value)
													        ));
                                }
                                // The chip element maps to CCHIP with the same eight parsed
                                // values.
                                vesselNode = vesselTypeNode.SelectSingleNode(XML_VESSELTYPE_CCHIP) as XmlNode;
                                if (vesselNode != null)
                                {
                                    plateInfo.Plate.Add(new PLATEINFO.PLATE(
                                                            Global.VESSELTYPE.CCHIP,
                                                            new Point((int)int.Parse(vesselNode.Attributes[XML_COLUMNOFFSET].Value),
                                                                      (int)int.Parse(vesselNode.Attributes[XML_ROWOFFSET].Value)),
                                                            (double)double.Parse(vesselNode.Attributes[XML_SPACINGX].Value),
                                                            (double)double.Parse(vesselNode.Attributes[XML_SPACINGY].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_UPRADIUSX].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_BOTTOMRADIUSX].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_UPRADIUSY].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_BOTTOMRADIUSY].Value)
													        ));
                                }
                                // FLUIDIGM and FLUIDIGM_HT are separate element names, each read
                                // on its own.
                                vesselNode = vesselTypeNode.SelectSingleNode(XML_VESSELTYPE_FLUIDIGM) as XmlNode;
                                if (vesselNode != null)
                                {
                                    plateInfo.Plate.Add(new PLATEINFO.PLATE(
                                                            Global.VESSELTYPE.FLUIDIGM,
                                                            new Point((int)int.Parse(vesselNode.Attributes[XML_COLUMNOFFSET].Value),
                                                                      (int)int.Parse(vesselNode.Attributes[XML_ROWOFFSET].Value)),
                                                            (double)double.Parse(vesselNode.Attributes[XML_SPACINGX].Value),
                                                            (double)double.Parse(vesselNode.Attributes[XML_SPACINGY].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_UPRADIUSX].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_BOTTOMRADIUSX].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_UPRADIUSY].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_BOTTOMRADIUSY].Value)
													        ));
                                }
                                // This is the last lookup; a vessel element whose name matches
                                // none of these constants is ignored and adds no entry.
                                vesselNode = vesselTypeNode.SelectSingleNode(XML_VESSELTYPE_FLUIDIGM_HT) as XmlNode;
                                if (vesselNode != null)
                                {
                                    plateInfo.Plate.Add(new PLATEINFO.PLATE(
                                                            Global.VESSELTYPE.FLUIDIGM_HT,
                                                            new Point((int)int.Parse(vesselNode.Attributes[XML_COLUMNOFFSET].Value),
                                                                      (int)int.Parse(vesselNode.Attributes[XML_ROWOFFSET].Value)),
                                                            (double)double.Parse(vesselNode.Attributes[XML_SPACINGX].Value),
                                                            (double)double.Parse(vesselNode.Attributes[XML_SPACINGY].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_UPRADIUSX].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_BOTTOMRADIUSX].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_UPRADIUSY].Value),
                                                            (int)int.Parse(vesselNode.Attributes[XML_BOTTOMRADIUSY].Value)
													        ));
                                }

                                // A named vendor is added even when none of its vessel elements
                                // were found, in which case its Plate list is empty.
                                PlateInfos.Add(plateInfo);
                            }
                        }
                    }
                }
            }
            // Every path that does not throw ends here, so the result is true even when the list
            // stayed empty.
            return true;
        }
    }

}

/*
 * Writes single system settings into the XML file named by XmlPath: per-channel camera values,
 * stage lens and vessel, version-check, mouse and Z-axis flags, the serial port name, the
 * reference point, the three scales, motor profiles, image-matching parameters, the data path,
 * activation keys and alert levels. Apart from the early return for the NONE and ALL channels,
 * every setter works the same way. It loads the whole file into a new XmlDocument, walks down from
 * the XML_SYSTEMINFO node, creates any missing element or attribute on the way, overwrites only
 * its own values and saves the whole document back. No document is kept between calls, so each
 * call starts from what the previous call saved, and calling a setter again overwrites the value
 * it wrote before. If XML_SYSTEMINFO is not found, nothing is changed, but the unchanged file is
 * still saved.
 */
using System.Linq;

using System.Xml;
using System.Drawing;
namespace JuLIStage
{
	public partial class ClassXml
	{
		/// <summary>
		/// 시스템 파일에 채널별 카메라 설정값을 쓴다.
		/// </summary>
		/// <param name="channel"></param>
		/// <param name="previewinfo"></param>
		public void SetCameraValue(Global.CHANNEL channel, PREVIEWMODEINFO previewinfo)
		{
			// Only a concrete channel is written. For NONE or ALL the method returns before the
			// file is even loaded, so nothing is read or saved for them.
			if (channel == Global.CHANNEL.NONE || channel == Global.CHANNEL.ALL)
				return;

			// The file is read fresh on every call. If XmlPath does not exist or holds malformed
			// XML, Load throws and the exception reaches the caller before anything is written.
			XmlDocument xmldocument = new XmlDocument();
			xmldocument.Load(XmlPath);

			XmlNode xmlnodeInfoSystem = null;
			XmlNode xmlnodeSystem = null;
			XmlNode xmlnodeCameraSet = null;
			XmlNode xmlnodeCurrCamera = null;

			// The walk starts at the XML_SYSTEMINFO node. If it is absent, the whole block is
			// skipped and the document is saved back unchanged below.
			xmlnodeInfoSystem = xmldocument.SelectSingleNode(XML_SYSTEMINFO);
			if (xmlnodeInfoSystem != null)
			{
				// Find-or-create step. A new element is appended only when the lookup returns
				// null, so an existing XML_SYSTEM element keeps all its other children and
				// attributes, and repeated calls never produce duplicates.
				if (xmlnodeInfoSystem.SelectSingleNode(XML_SYSTEM) == null)
					xmlnodeInfoSystem.AppendChild(xmldocument.CreateElement(XML_SYSTEM));

				// The element is looked up again rather than kept from CreateElement. This gives
				// one path that returns either the element just appended or the one already in the
				// file.
				xmlnodeSystem = xmlnodeInfoSystem.SelectSingleNode(XML_SYSTEM);

				if (xmlnodeSystem.SelectSingleNode(XML_CAMERASET) == null)
					xmlnodeSystem.AppendChild(xmldocument.CreateElement(XML_CAMERASET));

				xmlnodeCameraSet = xmlnodeSystem.SelectSingleNode(XML_CAMERASET);

				// The child element name comes from ClassFunctions.GetChannelXmlString. Each
				// channel therefore keeps its own element under XML_CAMERASET, and writing one
				// channel leaves the other channels' elements untouched.
				if (xmlnodeCameraSet.SelectSingleNode(ClassFunctions.GetChannelXmlString(channel)) == null)
					xmlnodeCameraSet.AppendChild(xmldocument.CreateElement(ClassFunctions.GetChannelXmlString(channel)));

				// The same name is computed a third time here. The create step and this lookup
				// must use the same string, or the lookup would find nothing.
				xmlnodeCurrCamera = xmlnodeCameraSet.SelectSingleNode(ClassFunctions.GetChannelXmlString(channel));

				if (channel != Global.CHANNEL.NONE)
				{
					// Each attribute is created only when absent and then overwritten, so a second
					// call updates the same attribute. Values pass through string.Format without a
					// format provider, so numbers are rendered with the current culture.
					if (xmlnodeCurrCamera.Attributes[XML_EXPOSURE] == null)
						xmlnodeCurrCamera.Attributes.Append(xmldocument.CreateAttribute(XML_EXPOSURE));
					xmlnodeCurrCamera.Attributes[XML_EXPOSURE].Value = string.Format("{0}", previewinfo.CameraValue(channel).EXPOSURE);

					if (xmlnodeCurrCamera.Attributes[XML_GAIN] == null)
						xmlnodeCurrCamera.Attributes.Append(xmldocument.CreateAttribute(XML_GAIN));
					xmlnodeCurrCamera.Attributes[XML_GAIN].Value = string.Format("{0}", previewinfo.CameraValue(channel).GAIN);

					if (xmlnodeCurrCamera.Attributes[XML_POWER] == null)
						xmlnodeCurrCamera.Attributes.Append(xmldocument.CreateAttribute(XML_POWER));
					// The LED power value is stored under the XML_POWER attribute name, so code
					// reading it back has to use that constant.
					xmlnodeCurrCamera.Attributes[XML_POWER].Value = string.Format("{0}", previewinfo.CameraValue(channel).LEDPOWER);
                    //EXPOSURE_N
                    if (xmlnodeCurrCamera.Attributes[XML_EXPOSURE_N] == null)
                        xmlnodeCurrCamera.Attributes.Append(xmldocument.CreateAttribute(XML_EXPOSURE_N));
                    // A camera element that lacks these three exposure attributes gains them on
                    // its first save through this method. Attributes that already exist are
                    // overwritten in place.
                    xmlnodeCurrCamera.Attributes[XML_EXPOSURE_N].Value = string.Format("{0}", previewinfo.CameraValue(channel).EXPOSURE_N);

                    //EXPOSURE_S;
                    if (xmlnodeCurrCamera.Attributes[XML_EXPOSURE_S] == null)
                        xmlnodeCurrCamera.Attributes.Append(xmldocument.CreateAttribute(XML_EXPOSURE_S));
                    xmlnodeCurrCamera.Attributes[XML_EXPOSURE_S].Value = string.Format("{0}", previewinfo.CameraValue(channel).EXPOSURE_S);

                    //EXPOSURE_SS;
                    if (xmlnodeCurrCamera.Attributes[XML_EXPOSURE_SS] == null)
                        xmlnodeCurrCamera.Attributes.Append(xmldocument.CreateAttribute(XML_EXPOSURE_SS));
                    xmlnodeCurrCamera.Attributes[XML_EXPOSURE_SS].Value = string.Format("{0}", previewinfo.CameraValue(channel).EXPOSURE_SS);

					// AppendChild on a node that already sits under this parent removes it and
					// re-adds it as the last child. This call and the two after it therefore move
					// the channel, camera-set and system elements to the end of their parents
					// without duplicating them.
					xmlnodeCameraSet.AppendChild(xmlnodeCurrCamera);
				}

				xmlnodeSystem.AppendChild(xmlnodeCameraSet);
				xmlnodeInfoSystem.AppendChild(xmlnodeSystem);
			}

			// Save writes the complete document back to XmlPath, including every element and
			// attribute created above.
			xmldocument.Save(XmlPath);
		}

		/// <summary>
		/// 시스템 파일에 배율 설정값을 쓴다.
		/// </summary>
		/// <param name="magnification"></param>
		public void SetSystemSetting(Global.MAGNIFICATION magnification, Global.VESSELTYPE vessel)
		{
			// This method follows the same load, find-or-create and save sequence as
			// SetCameraValue. Here it targets the XML_STAGE element under XML_SYSTEM and writes
			// two child texts.
			XmlDocument xmldocument = new XmlDocument();
			xmldocument.Load(XmlPath);

			XmlNode xmlnodeInfoSystem = null;
			XmlNode xmlnodeSystem = null;
			XmlNode xmlnodeStage = null;
			XmlNode xmlnodeMagnification = null;

			xmlnodeInfoSystem = xmldocument.SelectSingleNode(XML_SYSTEMINFO);
			if (xmlnodeInfoSystem != null)
			{
				if (xmlnodeInfoSystem.SelectSingleNode(XML_SYSTEM) == null)
					xmlnodeInfoSystem.AppendChild(xmldocument.CreateElement(XML_SYSTEM));

				xmlnodeSystem = xmlnodeInfoSystem.SelectSingleNode(XML_SYSTEM);

				if (xmlnodeSystem.SelectSingleNode(XML_STAGE) == null)
					xmlnodeSystem.AppendChild(xmldocument.CreateElement(XML_STAGE));

				xmlnodeStage = xmlnodeSystem.SelectSingleNode(XML_STAGE);

				if (xmlnodeStage.SelectSingleNode(XML_MAGNIFICATION) == null)
					xmlnodeStage.AppendChild(xmldocument.CreateElement(XML_MAGNIFICATION));
				xmlnodeMagnification = xmlnodeStage.SelectSingleNode(XML_MAGNIFICATION);

				// Only X4, X10 and X20 are mapped to lens text. Any other magnification leaves the
				// element's existing text as it was, or empty if the element was just created,
				// while the vessel is still written.
				if (magnification == Global.MAGNIFICATION.X4)
				{
					// Setting InnerText replaces the element's whole content with this single text
					// node.
					xmlnodeMagnification.InnerText = XML_LENS_X4;
				}
				else if (magnification == Global.MAGNIFICATION.X10)
				{
					xmlnodeMagnification.InnerText = XML_LENS_X10;
				}
				else if (magnification == Global.MAGNIFICATION.X20)
				{
					xmlnodeMagnification.InnerText = XML_LENS_X20;
				}
				// Re-appending moves the magnification element to the end of XML_STAGE. The vessel
				// element handled next then ends up after it.
				xmlnodeStage.AppendChild(xmlnodeMagnification);

				if (xmlnodeStage.SelectSingleNode(XML_VESSELTYPE) == null)
					xmlnodeStage.AppendChild(xmldocument.CreateElement(XML_VESSELTYPE));
				// The xmlnodeMagnification variable is reused here for the XML_VESSELTYPE element.
				// Its text comes from GetVesselStringByType(vessel).
				xmlnodeMagnification = xmlnodeStage.SelectSingleNode(XML_VESSELTYPE);
				xmlnodeMagnification.InnerText = GetVesselStringByType(vessel);
				xmlnodeStage.AppendChild(xmlnodeMagnification);

				xmlnodeSystem.AppendChild(xmlnodeStage);
				xmlnodeInfoSystem.AppendChild(xmlnodeSystem);
			}

			// The save happens even when XML_SYSTEMINFO was not found, so the file is rewritten
			// either way.
			xmldocument.Save(XmlPath);
		}

		/// <summary>
		/// update version check
		/// </summary>
		/// <param name="bUse"></param>
		public void SetSystemVersionCheck(bool bUse)
		{
			// The walk goes XML_SYSTEMINFO, then XML_SYSTEM, XML_STAGE and XML_VERSIONCHECK,
			// creating each level that is missing. The setting lives in an attribute, not in
			// element text.
			XmlDocument xmldocument = new XmlDocument();
			xmldocument.Load(XmlPath);

			XmlNode xmlnodeInfoSystem = null;
			XmlNode xmlnodeSystem = null;
			XmlNode xmlnodeStage = null;
			XmlNode xmlnodeVersionCheck = null;

			xmlnodeInfoSystem = xmldocument.SelectSingleNode(XML_SYSTEMINFO);
			if (xmlnodeInfoSystem != null)
			{
				if (xmlnodeInfoSystem.SelectSingleNode(XML_SYSTEM) == null)
					xmlnodeInfoSystem.AppendChild(xmldocument.CreateElement(XML_SYSTEM));

				xmlnodeSystem = xmlnodeInfoSystem.SelectSingleNode(XML_SYSTEM);

				if (xmlnodeSystem.SelectSingleNode(XML_STAGE) == null)
					xmlnodeSystem.AppendChild(xmldocument.CreateElement(XML_STAGE));

				xmlnodeStage = xmlnodeSystem.SelectSingleNode(XML_STAGE);

				if (xmlnodeStage.SelectSingleNode(XML_VERSIONCHECK) == null)
					xmlnodeStage.AppendChild(xmldocument.CreateElement(XML_VERSIONCHECK));
				xmlnodeVersionCheck = xmlnodeStage.SelectSingleNode(XML_VERSIONCHECK);

				if (xmlnodeVersionCheck.Attributes[XML_USED] == null)
					xmlnodeVersionCheck.Attributes.Append(xmldocument.CreateAttribute(XML_USED));

				// The flag is stored as the text of the XML_TRUE or XML_FALSE constant in the
				// XML_USED attribute. For example, bUse = false writes XML_FALSE.
				xmlnodeVersionCheck.Attributes[XML_USED].Value = (bUse) ? XML_TRUE : XML_FALSE;
				xmlnodeStage.AppendChild(xmlnodeVersionCheck);

				xmlnodeSystem.AppendChild(xmlnodeStage);
				// Each re-append only moves an existing node to the end of its parent, so the file
				// keeps one XML_STAGE and one XML_SYSTEM element.
				xmlnodeInfoSystem.AppendChild(xmlnodeSystem);
			}

			xmldocument.Save(XmlPath);
		}

		/// <summary>
		/// update mouse type
		/// </summary>
		/// <param name="bType"></param>
		public void SetSystemMouseType(bool bType)
		{
			// The method has the same shape as SetSystemVersionCheck, but the element is
			// XML_MOUSEMODE and the attribute is XML_MOUSETYPE.
			XmlDocument xmldocument = new XmlDocument();
			xmldocument.Load(XmlPath);

			XmlNode xmlnodeInfoSystem = null;
			XmlNode xmlnodeSystem = null;
			XmlNode xmlnodeStage = null;
			XmlNode xmlnodeMouseMode = null;

			xmlnodeInfoSystem = xmldocument.SelectSingleNode(XML_SYSTEMINFO);
			if (xmlnodeInfoSystem != null)
			{
				if (xmlnodeInfoSystem.SelectSingleNode(XML_SYSTEM) == null)
					xmlnodeInfoSystem.AppendChild(xmldocument.CreateElement(XML_SYSTEM));

				xmlnodeSystem = xmlnodeInfoSystem.SelectSingleNode(XML_SYSTEM);

				if (xmlnodeSystem.SelectSingleNode(XML_STAGE) == null)
					xmlnodeSystem.AppendChild(xmldocument.CreateElement(XML_STAGE));

				xmlnodeStage = xmlnodeSystem.SelectSingleNode(XML_STAGE);

				if (xmlnodeStage.SelectSingleNode(XML_MOUSEMODE) == null)
					xmlnodeStage.AppendChild(xmldocument.CreateElement(XML_MOUSEMODE));
				xmlnodeMouseMode = xmlnodeStage.SelectSingleNode(XML_MOUSEMODE);

				if (xmlnodeMouseMode.Attributes[XML_MOUSETYPE] == null)
					xmlnodeMouseMode.Attributes.Append(xmldocument.CreateAttribute(XML_MOUSETYPE));

				// true selects XML_MOUSEINVERSE and false selects XML_MOUSENORMAL. Any other
				// attributes on the element are kept.
				xmlnodeMouseMode.Attributes[XML_MOUSETYPE].Value = (bType) ? XML_MOUSEINVERSE : XML_MOUSENORMAL;
				xmlnodeStage.AppendChild(xmlnodeMouseMode);

				xmlnodeSystem.AppendChild(xmlnodeStage);
				xmlnodeInfoSystem.AppendChild(xmlnodeSystem);
			}

			xmldocument.Save(XmlPath);
		}

		/// <summary>
		/// 시스템 파일에 콤포트의 이름을 설정한다.
		/// </summary>
		/// <param name="comname"></param>
		public void SetSystemComName(string comname)
		{
			// The serial port name is stored as an attribute of the XML_COMPORT element under
			// XML_STAGE.
			XmlDocument xmldocument = new XmlDocument();
			xmldocument.Load(XmlPath);

			XmlNode xmlnodeInfoSystem = null;
			XmlNode xmlnodeSystem = null;
			XmlNode xmlnodeStage = null;
			XmlNode xmlnodeZeroPoint = null;

			xmlnodeInfoSystem = xmldocument.SelectSingleNode(XML_SYSTEMINFO);
			if (xmlnodeInfoSystem != null)
			{
				if (xmlnodeInfoSystem.SelectSingleNode(XML_SYSTEM) == null)
					xmlnodeInfoSystem.AppendChild(xmldocument.CreateElement(XML_SYSTEM));

				xmlnodeSystem = xmlnodeInfoSystem.SelectSingleNode(XML_SYSTEM);

				if (xmlnodeSystem.SelectSingleNode(XML_STAGE) == null)
					xmlnodeSystem.AppendChild(xmldocument.CreateElement(XML_STAGE));

				xmlnodeStage = xmlnodeSystem.SelectSingleNode(XML_STAGE);

				if (xmlnodeStage.SelectSingleNode(XML_COMPORT) == null)
					xmlnodeStage.AppendChild(xmldocument.CreateElement(XML_COMPORT));
				// In this method the xmlnodeZeroPoint variable holds the XML_COMPORT element, not
				// the reference point.
				xmlnodeZeroPoint = xmlnodeStage.SelectSingleNode(XML_COMPORT);

				if (xmlnodeZeroPoint.Attributes[XML_NAME] == null)
					xmlnodeZeroPoint.Attributes.Append(xmldocument.CreateAttribute(XML_NAME));
				// comname is written exactly as passed, with no check of its content.
				xmlnodeZeroPoint.Attributes[XML_NAME].Value = comname;
				xmlnodeStage.AppendChild(xmlnodeZeroPoint);

				xmlnodeSystem.AppendChild(xmlnodeStage);
				xmlnodeInfoSystem.AppendChild(xmlnodeSystem);
			}

			xmldocument.Save(XmlPath);
		}

		/// <summary>
		/// 시스템 파일에 기준점의 좌표값을 설정한다.
		/// </summary>
		/// <param name="ZeroPoint"></param>
		public void SetSystemZeroPoint(Point ZeroPoint)
		{
			// The reference point is stored on the XML_ZEROPOINT element under XML_STAGE.
			XmlDocument xmldocument = new XmlDocument();
			xmldocument.Load(XmlPath);

			XmlNode xmlnodeInfoSystem = null;
			XmlNode xmlnodeSystem = null;
			XmlNode xmlnodeStage = null;
			XmlNode xmlnodeZeroPoint = null;

			xmlnodeInfoSystem = xmldocument.SelectSingleNode(XML_SYSTEMINFO);
			if (xmlnodeInfoSystem != null)
			{
				if (xmlnodeInfoSystem.SelectSingleNode(XML_SYSTEM) == null)
					xmlnodeInfoSystem.AppendChild(xmldocument.CreateElement(XML_SYSTEM));

				xmlnodeSystem = xmlnodeInfoSystem.SelectSingleNode(XML_SYSTEM);

				if (xmlnodeSystem.SelectSingleNode(XML_STAGE) == null)
					xmlnodeSystem.AppendChild(xmldocument.CreateElement(XML_STAGE));

				xmlnodeStage = xmlnodeSystem.SelectSingleNode(XML_STAGE);

				if (xmlnodeStage.SelectSingleNode(XML_ZEROPOINT) == null)
					xmlnodeStage.AppendChild(xmldocument.CreateElement(XML_ZEROPOINT));
				// The point is kept as two attributes with the literal names "X" and "Y". For
				// example, a Point of (120, -35) gives X="120" and Y="-35".
				xmlnodeZeroPoint = xmlnodeStage.SelectSingleNode(XML_ZEROPOINT);

				if (xmlnodeZeroPoint.Attributes["X"] == null)
					xmlnodeZeroPoint.Attributes.Append(xmldocument.CreateAttribute("X"));
				xmlnodeZeroPoint.Attributes["X"].Value = string.Format("{0}", ZeroPoint.X);

				if (xmlnodeZeroPoint.Attributes["Y"] == null)
					xmlnodeZeroPoint.Attributes.Append(xmldocument.CreateAttribute("Y"));
				xmlnodeZeroPoint.Attributes["Y"].Value = string.Format("{0}", ZeroPoint.Y);
				// Attributes other than X and Y on this element are left as they were.
				xmlnodeStage.AppendChild(xmlnodeZeroPoint);

				xmlnodeSystem.AppendChild(xmlnodeStage);
				xmlnodeInfoSystem.AppendChild(xmlnodeSystem);
			}

			xmldocument.Save(XmlPath);
		}

		/// <summary>
		/// 시스템 파일에 기준 배율의 기준값을 설정한다.
		/// </summary>
		/// <param name="ScaleX04"></param>
		/// <param name="ScaleX10"></param>
		/// <param name="ScaleX20"></param>
		public void SetSystemScale(Size ScaleX04, Size ScaleX10, Size ScaleX20)
		{
			// Each of the three magnification scales gets its own element under XML_STAGE. The
			// three blocks are independent, so a missing scale element is created without
			// affecting the other two.
			XmlDocument xmldocument = new XmlDocument();
			xmldocument.Load(XmlPath);

			XmlNode xmlnodeInfoSystem = null;
			XmlNode xmlnodeSystem = null;
			XmlNode xmlnodeStage = null;
			XmlNode xmlnodeScale = null;

			xmlnodeInfoSystem = xmldocument.SelectSingleNode(XML_SYSTEMINFO);
			if (xmlnodeInfoSystem != null)
			{
				if (xmlnodeInfoSystem.SelectSingleNode(XML_SYSTEM) == null)
					xmlnodeInfoSystem.AppendChild(xmldocument.CreateElement(XML_SYSTEM));

				xmlnodeSystem = xmlnodeInfoSystem.SelectSingleNode(XML_SYSTEM);

				if (xmlnodeSystem.SelectSingleNode(XML_STAGE) == null)
					xmlnodeSystem.AppendChild(xmldocument.CreateElement(XML_STAGE));

				xmlnodeStage = xmlnodeSystem.SelectSingleNode(XML_STAGE);

				// Width goes to the "X" attribute and Height to "Y". For example, a ScaleX04 of
				// 640×480 gives the XML_SCALEX04 element X="640" and Y="480".
				if (xmlnodeStage.SelectSingleNode(XML_SCALEX04) == null)
					xmlnodeStage.AppendChild(xmldocument.CreateElement(XML_SCALEX04));
				xmlnodeScale = xmlnodeStage.SelectSingleNode(XML_SCALEX04);

				if (xmlnodeScale.Attributes["X"] == null)
					xmlnodeScale.Attributes.Append(xmldocument.CreateAttribute("X"));
				xmlnodeScale.Attributes["X"].Value = string.Format("{0}", ScaleX04.Width);

				if (xmlnodeScale.Attributes["Y"] == null)
					xmlnodeScale.Attributes.Append(xmldocument.CreateAttribute("Y"));
				xmlnodeScale.Attributes["Y"].Value = string.Format("{0}", ScaleX04.Height);
				xmlnodeStage.AppendChild(xmlnodeScale);

				// xmlnodeScale is looked up again for the 10x element before any write, so no
				// values carry over from the 4x block.
				if (xmlnodeStage.SelectSingleNode(XML_SCALEX10) == null)
					xmlnodeStage.AppendChild(xmldocument.CreateElement(XML_SCALEX10));
				xmlnodeScale = xmlnodeStage.SelectSingleNode(XML_SCALEX10);

				if (xmlnodeScale.Attributes["X"] == null)
					xmlnodeScale.Attributes.Append(xmldocument.CreateAttribute("X"));
				xmlnodeScale.Attributes["X"].Value = string.Format("{0}", ScaleX10.Width);

				if (xmlnodeScale.Attributes["Y"] == null)
					xmlnodeScale.Attributes.Append(xmldocument.CreateAttribute("Y"));
				xmlnodeScale.Attributes["Y"].Value = string.Format("{0}", ScaleX10.Height);
				xmlnodeStage.AppendChild(xmlnodeScale);

				// The 20x block repeats the pattern. Because each scale element is re-appended in
				// turn, after a save the last three children of XML_STAGE are the 4x, 10x and 20x
				// elements, in that order.
				if (xmlnodeStage.SelectSingleNode(XML_SCALEX20) == null)
					xmlnodeStage.AppendChild(xmldocument.CreateElement(XML_SCALEX20));
				xmlnodeScale = xmlnodeStage.SelectSingleNode(XML_SCALEX20);

				if (xmlnodeScale.Attributes["X"] == null)
					xmlnodeScale.Attributes.Append(xmldocument.CreateAttribute("X"));
				xmlnodeScale.Attributes["X"].Value = string.Format("{0}", ScaleX20.Width);

				if (xmlnodeScale.Attributes["Y"] == null)
					xmlnodeScale.Attributes.Append(xmldocument.CreateAttribute("Y"));
				xmlnodeScale.Attributes["Y"].Value = string.Format("{0}", ScaleX20.Height);
				xmlnodeStage.AppendChild(xmlnodeScale);

				xmlnodeSystem.AppendChild(xmlnodeStage);
				xmlnodeInfoSystem.AppendChild(xmlnodeSystem);
			}

			xmldocument.Save(XmlPath);
		}

		/// <summary>
		/// 시스템 파일에 Z축 위치 기억 사용 여부를 설정한다.
		/// </summary>
		/// <param name="bZaxisMemory"></param>
		public void SetSystemZaxisMemory(bool bZaxisMemory)
		{
			// The method has the same flag pattern as SetSystemVersionCheck, but under the
			// XML_ZAXISMEMORY element.
			XmlDocument xmldocument = new XmlDocument();
			xmldocument.Load(XmlPath);

			XmlNode xmlnodeInfoSystem = null;
			XmlNode xmlnodeSystem = null;
			XmlNode xmlnodeStage = null;
			XmlNode xmlnodeZaxisMemory = null;

			xmlnodeInfoSystem = xmldocument.SelectSingleNode(XML_SYSTEMINFO);
			if (xmlnodeInfoSystem != null)
			{
				if (xmlnodeInfoSystem.SelectSingleNode(XML_SYSTEM) == null)
					xmlnodeInfoSystem.AppendChild(xmldocument.CreateElement(XML_SYSTEM));

				xmlnodeSystem = xmlnodeInfoSystem.SelectSingleNode(XML_SYSTEM);

				if (xmlnodeSystem.SelectSingleNode(XML_STAGE) == null)
					xmlnodeSystem.AppendChild(xmldocument.CreateElement(XML_STAGE));

				xmlnodeStage = xmlnodeSystem.SelectSingleNode(XML_STAGE);

				if (xmlnodeStage.SelectSingleNode(XML_ZAXISMEMORY) == null)
					xmlnodeStage.AppendChild(xmldocument.CreateElement(XML_ZAXISMEMORY));

				xmlnodeZaxisMemory = xmlnodeStage.SelectSingleNode(XML_ZAXISMEMORY);

				if (xmlnodeZaxisMemory.Attributes[XML_USED] == null)
					xmlnodeZaxisMemory.Attributes.Append(xmldocument.CreateAttribute(XML_USED));

				// true writes XML_TRUE and false writes XML_FALSE into the XML_USED attribute of
				// this element.
				xmlnodeZaxisMemory.Attributes[XML_USED].Value = (bZaxisMemory) ? XML_TRUE : XML_FALSE;
				xmlnodeStage.AppendChild(xmlnodeZaxisMemory);

				xmlnodeSystem.AppendChild(xmlnodeStage);
				xmlnodeInfoSystem.AppendChild(xmlnodeSystem);
			}

			xmldocument.Save(XmlPath);
		}

		/// <summary>
		/// 시스템 파일에 Motor Profile을 설정한다.
		/// </summary>
		/// <param name="MotionValue"></param>
		public void SetSystemMotorProfile(MOTORPROFILE MotionValue)
		{
			// The method builds XML_MOTOR with two mode elements, XML_SINGLE and XML_MULTI. Each
			// holds "X", "Y" and "Z" axis elements, and each axis carries speed, acceleration and
			// reduction attributes, so one call writes eighteen attributes in total.
			XmlDocument xmldocument = new XmlDocument();
			xmldocument.Load(XmlPath);

			XmlNode xmlnodeInfoSystem = null;
			XmlNode xmlnodeSystem = null;
			XmlNode xmlnodeMotor = null;
			XmlNode xmlnodeMode = null;
			XmlNode xmlnodeAxis = null;

			xmlnodeInfoSystem = xmldocument.SelectSingleNode(XML_SYSTEMINFO);
			if (xmlnodeInfoSystem != null)
			{
				if (xmlnodeInfoSystem.SelectSingleNode(XML_SYSTEM) == null)
					xmlnodeInfoSystem.AppendChild(xmldocument.CreateElement(XML_SYSTEM));

				xmlnodeSystem = xmlnodeInfoSystem.SelectSingleNode(XML_SYSTEM);

				if (xmlnodeSystem.SelectSingleNode(XML_MOTOR) == null)
					xmlnodeSystem.AppendChild(xmldocument.CreateElement(XML_MOTOR));

				xmlnodeMotor = xmlnodeSystem.SelectSingleNode(XML_MOTOR);

				//single motor profile
				if (xmlnodeMotor.SelectSingleNode(XML_SINGLE) == null)
					xmlnodeMotor.AppendChild(xmldocument.CreateElement(XML_SINGLE));
				// xmlnodeMode and xmlnodeAxis are reused for both modes and all axes. Each block
				// looks its element up again before writing, so no node carries over from one
				// block to the next.
				xmlnodeMode = xmlnodeMotor.SelectSingleNode(XML_SINGLE);

				//X axis
				if (xmlnodeMode.SelectSingleNode("X") == null)
					xmlnodeMode.AppendChild(xmldocument.CreateElement("X"));
				xmlnodeAxis = xmlnodeMode.SelectSingleNode("X");

				if (xmlnodeAxis.Attributes[XML_SPEED] == null)
					xmlnodeAxis.Attributes.Append(xmldocument.CreateAttribute(XML_SPEED));
				// Single-mode values come from MotionValue.XAxisSingleParam, YAxisSingleParam and
				// ZAxisSingleParam, formatted with the current culture.
				xmlnodeAxis.Attributes[XML_SPEED].Value = string.Format("{0}", MotionValue.XAxisSingleParam.Speed);

				if (xmlnodeAxis.Attributes[XML_ACCELATE] == null)
					xmlnodeAxis.Attributes.Append(xmldocument.CreateAttribute(XML_ACCELATE));
				xmlnodeAxis.Attributes[XML_ACCELATE].Value = string.Format("{0}", MotionValue.XAxisSingleParam.Accelate);

				if (xmlnodeAxis.Attributes[XML_REDUCTION] == null)
					xmlnodeAxis.Attributes.Append(xmldocument.CreateAttribute(XML_REDUCTION));
				xmlnodeAxis.Attributes[XML_REDUCTION].Value = string.Format("{0}", MotionValue.XAxisSingleParam.Reduction);

				// The axis is moved to the end of its mode element. Because X, Y and Z are handled
				// in that order, they end up as the last three children in X, Y, Z order.
				xmlnodeMode.AppendChild(xmlnodeAxis);

				//Y axis
				if (xmlnodeMode.SelectSingleNode("Y") == null)
					xmlnodeMode.AppendChild(xmldocument.CreateElement("Y"));
				xmlnodeAxis = xmlnodeMode.SelectSingleNode("Y");

				if (xmlnodeAxis.Attributes[XML_SPEED] == null)
					xmlnodeAxis.Attributes.Append(xmldocument.CreateAttribute(XML_SPEED));
				xmlnodeAxis.Attributes[XML_SPEED].Value = string.Format("{0}", MotionValue.YAxisSingleParam.Speed);

				if (xmlnodeAxis.Attributes[XML_ACCELATE] == null)
					xmlnodeAxis.Attributes.Append(xmldocument.CreateAttribute(XML_ACCELATE));
				xmlnodeAxis.Attributes[XML_ACCELATE].Value = string.Format("{0}", MotionValue.YAxisSingleParam.Accelate);

				if (xmlnodeAxis.Attributes[XML_REDUCTION] == null)
					xmlnodeAxis.Attributes.Append(xmldocument.CreateAttribute(XML_REDUCTION));
				xmlnodeAxis.Attributes[XML_REDUCTION].Value = string.Format("{0}", MotionValue.YAxisSingleParam.Reduction);

				xmlnodeMode.AppendChild(xmlnodeAxis);

				//Z axis
				if (xmlnodeMode.SelectSingleNode("Z") == null)
					xmlnodeMode.AppendChild(xmldocument.CreateElement("Z"));
				xmlnodeAxis = xmlnodeMode.SelectSingleNode("Z");

				if (xmlnodeAxis.Attributes[XML_SPEED] == null)
					xmlnodeAxis.Attributes.Append(xmldocument.CreateAttribute(XML_SPEED));
				xmlnodeAxis.Attributes[XML_SPEED].Value = string.Format("{0}", MotionValue.ZAxisSingleParam.Speed);

				if (xmlnodeAxis.Attributes[XML_ACCELATE] == null)
					xmlnodeAxis.Attributes.Append(xmldocument.CreateAttribute(XML_ACCELATE));
				xmlnodeAxis.Attributes[XML_ACCELATE].Value = string.Format("{0}", MotionValue.ZAxisSingleParam.Accelate);

				if (xmlnodeAxis.Attributes[XML_REDUCTION] == null)
					xmlnodeAxis.Attributes.Append(xmldocument.CreateAttribute(XML_REDUCTION));
				xmlnodeAxis.Attributes[XML_REDUCTION].Value = string.Format("{0}", MotionValue.ZAxisSingleParam.Reduction);

				xmlnodeMode.AppendChild(xmlnodeAxis);

				// The single-mode element is moved to the end of XML_MOTOR before the multi-mode
				// element is handled.
				xmlnodeMotor.AppendChild(xmlnodeMode);

				//Multi motor profile
				if (xmlnodeMotor.SelectSingleNode(XML_MULTI) == null)
					xmlnodeMotor.AppendChild(xmldocument.CreateElement(XML_MULTI));
				// The multi-mode pass has the same layout as the single-mode pass but reads the
				// XAxisMultiParam, YAxisMultiParam and ZAxisMultiParam members. The two subtrees
				// can be read back with the same code.
				xmlnodeMode = xmlnodeMotor.SelectSingleNode(XML_MULTI);

				//X axis
				if (xmlnodeMode.SelectSingleNode("X") == null)
					xmlnodeMode.AppendChild(xmldocument.CreateElement("X"));
				xmlnodeAxis = xmlnodeMode.SelectSingleNode("X");

				if (xmlnodeAxis.Attributes[XML_SPEED] == null)
					xmlnodeAxis.Attributes.Append(xmldocument.CreateAttribute(XML_SPEED));
				xmlnodeAxis.Attributes[XML_SPEED].Value = string.Format("{0}", MotionValue.XAxisMultiParam.Speed);

				if (xmlnodeAxis.Attributes[XML_ACCELATE] == null)
					xmlnodeAxis.Attributes.Append(xmldocument.CreateAttribute(XML_ACCELATE));
				xmlnodeAxis.Attributes[XML_ACCELATE].Value = string.Format("{0}", MotionValue.XAxisMultiParam.Accelate);

				if (xmlnodeAxis.Attributes[XML_REDUCTION] == null)
					xmlnodeAxis.Attributes.Append(xmldocument.CreateAttribute(XML_REDUCTION));
				xmlnodeAxis.Attributes[XML_REDUCTION].Value = string.Format("{0}", MotionValue.XAxisMultiParam.Reduction);

				xmlnodeMode.AppendChild(xmlnodeAxis);

				//Y axis
				if (xmlnodeMode.SelectSingleNode("Y") == null)
					xmlnodeMode.AppendChild(xmldocument.CreateElement("Y"));
				xmlnodeAxis = xmlnodeMode.SelectSingleNode("Y");

				if (xmlnodeAxis.Attributes[XML_SPEED] == null)
					xmlnodeAxis.Attributes.Append(xmldocument.CreateAttribute(XML_SPEED));
				xmlnodeAxis.Attributes[XML_SPEED].Value = string.Format("{0}", MotionValue.YAxisMultiParam.Speed);

				if (xmlnodeAxis.Attributes[XML_ACCELATE] == null)
					xmlnodeAxis.Attributes.Append(xmldocument.CreateAttribute(XML_ACCELATE));
				xmlnodeAxis.Attributes[XML_ACCELATE].Value = string.Format("{0}", MotionValue.YAxisMultiParam.Accelate);

				if (xmlnodeAxis.Attributes[XML_REDUCTION] == null)
					xmlnodeAxis.Attributes.Append(xmldocument.CreateAttribute(XML_REDUCTION));
				xmlnodeAxis.Attributes[XML_REDUCTION].Value = string.Format("{0}", MotionValue.YAxisMultiParam.Reduction);

				xmlnodeMode.AppendChild(xmlnodeAxis);

				//Z axis
				if (xmlnodeMode.SelectSingleNode("Z") == null)
					xmlnodeMode.AppendChild(xmldocument.CreateElement("Z"));
				xmlnodeAxis = xmlnodeMode.SelectSingleNode("Z");

				if (xmlnodeAxis.Attributes[XML_SPEED] == null)
					xmlnodeAxis.Attributes.Append(xmldocument.CreateAttribute(XML_SPEED));
				xmlnodeAxis.Attributes[XML_SPEED].Value = string.Format("{0}", MotionValue.ZAxisMultiParam.Speed);

				if (xmlnodeAxis.Attributes[XML_ACCELATE] == null)
					xmlnodeAxis.Attributes.Append(xmldocument.CreateAttribute(XML_ACCELATE));
				xmlnodeAxis.Attributes[XML_ACCELATE].Value = string.Format("{0}", MotionValue.ZAxisMultiParam.Accelate);

				if (xmlnodeAxis.Attributes[XML_REDUCTION] == null)
					xmlnodeAxis.Attributes.Append(xmldocument.CreateAttribute(XML_REDUCTION));
				xmlnodeAxis.Attributes[XML_REDUCTION].Value = string.Format("{0}", MotionValue.ZAxisMultiParam.Reduction);

				xmlnodeMode.AppendChild(xmlnodeAxis);

				// After both passes, XML_SINGLE and then XML_MULTI are the last two children of
				// XML_MOTOR.
				xmlnodeMotor.AppendChild(xmlnodeMode);

				xmlnodeSystem.AppendChild(xmlnodeMotor);
				xmlnodeInfoSystem.AppendChild(xmlnodeSystem);
			}

			xmldocument.Save(XmlPath);
		}

		/// <summary>
		/// 시스템 파일에 이미지 매칭 파라메터를 설정한다.
		/// </summary>
		/// <param name="param"></param>
		public void SetSystemMatchingParam(IMAGEMATCHPARAM param)
		{
			// Three image-matching values are written as attributes directly on the XML_MATCHING
			// element under XML_SYSTEM.
			XmlDocument xmldocument = new XmlDocument();
			xmldocument.Load(XmlPath);

			XmlNode xmlnodeInfoSystem = null;
			XmlNode xmlnodeSystem = null;
			XmlNode xmlnodeMatching = null;

			xmlnodeInfoSystem = xmldocument.SelectSingleNode(XML_SYSTEMINFO);
			if (xmlnodeInfoSystem != null)
			{
				if (xmlnodeInfoSystem.SelectSingleNode(XML_SYSTEM) == null)
					xmlnodeInfoSystem.AppendChild(xmldocument.CreateElement(XML_SYSTEM));

				xmlnodeSystem = xmlnodeInfoSystem.SelectSingleNode(XML_SYSTEM);

				if (xmlnodeSystem.SelectSingleNode(XML_MATCHING) == null)
					xmlnodeSystem.AppendChild(xmldocument.CreateElement(XML_MATCHING));

				xmlnodeMatching = xmlnodeSystem.SelectSingleNode(XML_MATCHING);

				if (xmlnodeMatching.Attributes[XML_COMPARESIZE] == null)
					xmlnodeMatching.Attributes.Append(xmldocument.CreateAttribute(XML_COMPARESIZE));
				xmlnodeMatching.Attributes[XML_COMPARESIZE].Value = string.Format("{0}", param.CompareSize);

				// The interval attribute uses the literal name "INTERVAL" rather than a constant.
				// It receives param.CompareInterval.
				if (xmlnodeMatching.Attributes["INTERVAL"] == null)
					xmlnodeMatching.Attributes.Append(xmldocument.CreateAttribute("INTERVAL"));
				xmlnodeMatching.Attributes["INTERVAL"].Value = string.Format("{0}", param.CompareInterval);

				if (xmlnodeMatching.Attributes[XML_SAMPLESIZE] == null)
					xmlnodeMatching.Attributes.Append(xmldocument.CreateAttribute(XML_SAMPLESIZE));
				// param.SampleRate is stored under the XML_SAMPLESIZE attribute, so the attribute
				// name and the field name differ.
				xmlnodeMatching.Attributes[XML_SAMPLESIZE].Value = string.Format("{0}", param.SampleRate);

				xmlnodeSystem.AppendChild(xmlnodeMatching);
				xmlnodeInfoSystem.AppendChild(xmlnodeSystem);
			}

			xmldocument.Save(XmlPath);
		}

		/// <summary>
		/// system.xml write new database path
		/// </summary>
		/// <param name="datapath"></param>
		public void SetSystemDatapath(string datapath)
		{
			// The data path is stored as the text of the XML_DATABASEPATH element under
			// XML_SYSTEM.
			XmlDocument xmldocument = new XmlDocument();
			xmldocument.Load(XmlPath);

			XmlNode xmlnodeInfoSystem = null;
			XmlNode xmlnodeSystem = null;
			XmlNode xmlnodeDatapath = null;

			xmlnodeInfoSystem = xmldocument.SelectSingleNode(XML_SYSTEMINFO);
			if (xmlnodeInfoSystem != null)
			{
				if (xmlnodeInfoSystem.SelectSingleNode(XML_SYSTEM) == null)
					xmlnodeInfoSystem.AppendChild(xmldocument.CreateElement(XML_SYSTEM));

				xmlnodeSystem = xmlnodeInfoSystem.SelectSingleNode(XML_SYSTEM);

				if (xmlnodeSystem.SelectSingleNode(XML_DATABASEPATH) == null)
					xmlnodeSystem.AppendChild(xmldocument.CreateElement(XML_DATABASEPATH));

				xmlnodeDatapath = xmlnodeSystem.SelectSingleNode(XML_DATABASEPATH);
				// The path is written as element text exactly as passed. Any earlier text or child
				// nodes of the element are replaced.
				xmlnodeDatapath.InnerText = datapath;

				xmlnodeSystem.AppendChild(xmlnodeDatapath);
				xmlnodeInfoSystem.AppendChild(xmlnodeSystem);
			}

			xmldocument.Save(XmlPath);
		}

		/// <summary>
		/// system.xml write new key
		/// </summary>
		/// <param name="keys"></param>
		public void SetSystemKey(string[] keys)
		{
			// Activation keys are stored as numbered child elements of XML_ACTIVATION, one per
			// array index.
			XmlDocument xmldocument = new XmlDocument();
			xmldocument.Load(XmlPath);

			XmlNode xmlnodeInfoSystem = null;
			XmlNode xmlnodeSystem = null;
			XmlNode xmlnodeActivation = null;
			XmlNode xmlnodeKey = null;

			xmlnodeInfoSystem = xmldocument.SelectSingleNode(XML_SYSTEMINFO);
			if (xmlnodeInfoSystem != null)
			{
				if (xmlnodeInfoSystem.SelectSingleNode(XML_SYSTEM) == null)
					xmlnodeInfoSystem.AppendChild(xmldocument.CreateElement(XML_SYSTEM));

				xmlnodeSystem = xmlnodeInfoSystem.SelectSingleNode(XML_SYSTEM);

				if (xmlnodeSystem.SelectSingleNode(XML_ACTIVATION) == null)
					xmlnodeSystem.AppendChild(xmldocument.CreateElement(XML_ACTIVATION));

				xmlnodeActivation = xmlnodeSystem.SelectSingleNode(XML_ACTIVATION);

				// The element tag suffix is 1-based: keys[0] goes to XML_ACTIVATION_KEY0 + "1" and
				// keys[2] to XML_ACTIVATION_KEY0 + "3". An empty array writes no keys, and a null
				// array throws at keys.Length.
				for (int i = 0; i < keys.Length; i++)
				{
					// A null entry is skipped, so the element for that index keeps whatever text
					// it held before. Element numbers for later indexes do not shift.
					if (keys[i] == null)
						continue;
					string strTag = XML_ACTIVATION_KEY0 + string.Format("{0}", i + 1);
					if (xmlnodeActivation.SelectSingleNode(strTag) == null)
						xmlnodeActivation.AppendChild(xmldocument.CreateElement(strTag));

					xmlnodeKey = xmlnodeActivation.SelectSingleNode(strTag);
					xmlnodeKey.InnerText = keys[i];
					// Each written key element moves to the end of XML_ACTIVATION. Key elements
					// that are not written stay where they were.
					xmlnodeActivation.AppendChild(xmlnodeKey);
				}

				xmlnodeSystem.AppendChild(xmlnodeActivation);
				xmlnodeInfoSystem.AppendChild(xmlnodeSystem);
			}

			xmldocument.Save(XmlPath);
		}

		/// <summary>
		/// 카메라 오류 발생 내용 업데이트
		/// </summary>
		/// <param name="nAlarm"></param>
		public void SetSystemCameraErrorSystemAlert(int nAlarm)
		{
			// The alarm setting is stored as the decimal text of nAlarm in the
			// XML_CAMERAERRORSYSTEMALERT element. For example, 3 gives "3".
			XmlDocument xmldocument = new XmlDocument();
			xmldocument.Load(XmlPath);

			XmlNode xmlnodeInfoSystem = null;
			XmlNode xmlnodeSystem = null;
			XmlNode xmlnodeDatapath = null;

			xmlnodeInfoSystem = xmldocument.SelectSingleNode(XML_SYSTEMINFO);
			if (xmlnodeInfoSystem != null)
			{
				if (xmlnodeInfoSystem.SelectSingleNode(XML_SYSTEM) == null)
					xmlnodeInfoSystem.AppendChild(xmldocument.CreateElement(XML_SYSTEM));

				xmlnodeSystem = xmlnodeInfoSystem.SelectSingleNode(XML_SYSTEM);

				if (xmlnodeSystem.SelectSingleNode(XML_CAMERAERRORSYSTEMALERT) == null)
					xmlnodeSystem.AppendChild(xmldocument.CreateElement(XML_CAMERAERRORSYSTEMALERT));

				xmlnodeDatapath = xmlnodeSystem.SelectSingleNode(XML_CAMERAERRORSYSTEMALERT);
				// InnerText overwrites the previous value, so only the latest alarm setting is
				// kept.
				xmlnodeDatapath.InnerText = nAlarm.ToString();

				xmlnodeSystem.AppendChild(xmlnodeDatapath);
				xmlnodeInfoSystem.AppendChild(xmlnodeSystem);
			}

			xmldocument.Save(XmlPath);

		}
		/// <summary>
		/// 카메라 오류 발생 내용 업데이트
		/// </summary>
		/// <param name="nAlarm"></param>
		public void SetSystemCameraErrorAlert(int nAlarm)
		{
			// The method works like SetSystemCameraErrorSystemAlert but writes the separate
			// XML_CAMERAERRORALERT element, so the two settings never overwrite each other.
			XmlDocument xmldocument = new XmlDocument();
			xmldocument.Load(XmlPath);

			XmlNode xmlnodeInfoSystem = null;
			XmlNode xmlnodeSystem = null;
			XmlNode xmlnodeDatapath = null;

			xmlnodeInfoSystem = xmldocument.SelectSingleNode(XML_SYSTEMINFO);
			if (xmlnodeInfoSystem != null)
			{
				if (xmlnodeInfoSystem.SelectSingleNode(XML_SYSTEM) == null)
					xmlnodeInfoSystem.AppendChild(xmldocument.CreateElement(XML_SYSTEM));

				xmlnodeSystem = xmlnodeInfoSystem.SelectSingleNode(XML_SYSTEM);

				if (xmlnodeSystem.SelectSingleNode(XML_CAMERAERRORALERT) == null)
					xmlnodeSystem.AppendChild(xmldocument.CreateElement(XML_CAMERAERRORALERT));

				xmlnodeDatapath = xmlnodeSystem.SelectSingleNode(XML_CAMERAERRORALERT);
				xmlnodeDatapath.InnerText = nAlarm.ToString();

				xmlnodeSystem.AppendChild(xmlnodeDatapath);
				xmlnodeInfoSystem.AppendChild(xmlnodeSystem);
			}

			xmldocument.Save(XmlPath);

		}

		/// <summary>
		/// UV 경고 설정값 업데이트
		/// </summary>
		/// <param name="nAlarm"></param>
		public void SetSystemUVAlert(int nAlarm)
		{
			// An integer stored as element text follows the same pattern, here under the
			// XML_UVALERT element of XML_SYSTEM.
			XmlDocument xmldocument = new XmlDocument();
			xmldocument.Load(XmlPath);

			XmlNode xmlnodeInfoSystem = null;
			XmlNode xmlnodeSystem = null;
			XmlNode xmlnodeDatapath = null;

			xmlnodeInfoSystem = xmldocument.SelectSingleNode(XML_SYSTEMINFO);
			if (xmlnodeInfoSystem != null)
			{
				if (xmlnodeInfoSystem.SelectSingleNode(XML_SYSTEM) == null)
					xmlnodeInfoSystem.AppendChild(xmldocument.CreateElement(XML_SYSTEM));

				xmlnodeSystem = xmlnodeInfoSystem.SelectSingleNode(XML_SYSTEM);

				if (xmlnodeSystem.SelectSingleNode(XML_UVALERT) == null)
					xmlnodeSystem.AppendChild(xmldocument.CreateElement(XML_UVALERT));

				xmlnodeDatapath = xmlnodeSystem.SelectSingleNode(XML_UVALERT);
				// The value is written as given. Zero and negative numbers are stored as their
				// plain decimal text.
				xmlnodeDatapath.InnerText = nAlarm.ToString();

				xmlnodeSystem.AppendChild(xmlnodeDatapath);
				xmlnodeInfoSystem.AppendChild(xmlnodeSystem);
			}

			xmldocument.Save(XmlPath);
		}
	}
}

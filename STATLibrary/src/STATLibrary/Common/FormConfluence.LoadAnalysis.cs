/*
 * Backs part of a confluence analysis form: it reacts to channel and cycle-slider controls, loads
 * and saves per-point analysis results, and draws an intensity histogram for the selected channel.
 * Results are stored with BinaryFormatter in a folder for each analysis type under the project's
 * "Project Analysis" directory, named by the form's FileName. When the loaders find an older
 * result type, they convert it to the matching "2" type and write it back through the matching
 * Save method. Changing the image, clicking a checkbox or resizing the form feeds the shared
 * m_FindMaxima.m_AnalysisParam state and the m_Preview object, which draws from the flags and
 * buffers set here.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Linq;

namespace STATLibrary.Common
{
    public partial class FormConfluence : Form
    {
        /// <summary>
        /// Records whether sizes above the maximum count as zero for the active channel, then
        /// recounts if that channel already has a result.
        /// </summary>
        private void chkSizeOverZero_CheckedChanged(object sender, EventArgs e)
        {
            // The active channel is the first locked button in the order GFP, RFP, DAPI; if none
            // is locked it stays BRIGHT.
            var channel = Information.CHANNEL.BRIGHT;
            if (btnGFP.m_bLock)
                channel = Information.CHANNEL.GFP;
            else if (btnRFP.m_bLock)
                channel = Information.CHANNEL.RFP;
            else if (btnDAPI.m_bLock)
                channel = Information.CHANNEL.DAPI;

            // The flag is stored per channel, indexed by the channel's enum value, so each channel
            // keeps its own setting.
            m_FindMaxima.m_AnalysisParam.m_bSizeMaxZero[(int)channel] = chkSizeOverZero.Checked;

            // A recount happens only when a result already exists for this channel;
            // ImageListSelectIndex clears every m_bResult entry, so right after an image change no
            // recount runs here.
            if (channel != Information.CHANNEL.NONE && m_FindMaxima.m_AnalysisParam.m_bResult[(int)channel])
            {
                CountResult(channel);
                CheckInformation(channel, true);

                // Forces the result list to repaint at once so the new counts show without waiting
                // for the next paint cycle.
                ListResult.Update();
            }
        }

        /// <summary>
        /// The slider is 1-based and the image list is 0-based, so slider value 1 selects image
        /// index 0.
        /// </summary>
        private void CycleSliderSelectIndexChanged(int tag, int subtag, int nvalue)
        {
            ImageListSelectIndex(nvalue - 1);

            // "00000" pads the cycle to five digits, e.g. 12 shows as "00012".
            lblCurrCycleIndex.Text = nvalue.ToString("00000");
        }

        /// <summary>
        /// Runs while the slider is being dragged and only updates the label; the image loads when
        /// the selection is made through CycleSliderSelectIndexChanged.
        /// </summary>
        private void CycleSliderMoveIndexChanged(int tag, int subtag, int nvalue)
        {
            lblCurrCycleIndex.Text = nvalue.ToString("00000");
        }
        /// <summary>
        /// Writes scratch results to "Project Analysis\Scratch STAT\FileName", creating the folder
        /// if needed; LoadAnalysisScratch reads from the same path and calls this to store
        /// converted data.
        /// </summary>
        public void SaveConfluenceDataScratch(Dictionary<string, Algorithm.Count.ClassFindMaxima.ClassWoundResult2> confluenceValueList)
        {
            string directory = m_DrawComponentInfo.projectManager.getProjectPath() + @"\Project Analysis" + @"\Scratch STAT";
            DirectoryInfo di = new DirectoryInfo(directory);
            if (!di.Exists) di.Create();

            directory = directory + @"\" + FileName;

                        // FileMode.Create overwrites any existing file, so each save replaces the
                        // whole stored dictionary.
                        using (Stream writeFileStream = File.Open(directory, FileMode.Create))
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter writeBinaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // Simple assembly format writes type names without full assembly version details,
                // the same setting the loaders use when reading.
                writeBinaryFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                writeBinaryFormatter.Serialize(writeFileStream, confluenceValueList);
                writeFileStream.Close();
            }
        }
        /// <summary>
        /// Same as SaveConfluenceDataScratch but for spheroid results, stored under "Single
        /// Spheroid"; LoadAnalysisSpheroid reads that same path.
        /// </summary>
        public void SaveConfluenceDataSpheroid(Dictionary<string, Algorithm.Count.ClassFindMaxima.ClassSpheroidResult2> confluenceValueList)
        {
            string directory = m_DrawComponentInfo.projectManager.getProjectPath() + @"\Project Analysis" + @"\Single Spheroid";
            DirectoryInfo di = new DirectoryInfo(directory);
            if (!di.Exists) di.Create();

            directory = directory + @"\" + FileName;

            using (Stream writeFileStream = File.Open(directory, FileMode.Create))
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter writeBinaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                writeBinaryFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                writeBinaryFormatter.Serialize(writeFileStream, confluenceValueList);
                writeFileStream.Close();
            }
        }

        /// <summary>
        /// Copies the stored parameters into the trackbars and labels for the current analysis
        /// type, re-entering itself on the UI thread if called from another thread.
        /// </summary>
        private void UpdateOptionParameter()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate { UpdateOptionParameter(); }));
                return;
            }
            // Growth curve, wound healing and scratch all drive the same two basic trackbars from
            // m_Range and m_Base.
            if (m_analysis == Information.AnalysisType.Growth_Curve)
            {
                trbBasicSensitivity.MoveToValue(m_ConfluenceInfo.m_Range);
                lblBasicSensitivity.Text = m_ConfluenceInfo.m_Range.ToString();

                trbBasicBGLevel.MoveToValue(m_ConfluenceInfo.m_Base);
                lblBasicBGLevel.Text = m_ConfluenceInfo.m_Base.ToString();
            }
            else if (m_analysis == Information.AnalysisType.Wound_Healing)
            {
                trbBasicSensitivity.MoveToValue(m_ConfluenceInfo.m_Range);
                lblBasicSensitivity.Text = m_ConfluenceInfo.m_Range.ToString();

                trbBasicBGLevel.MoveToValue(m_ConfluenceInfo.m_Base);
                lblBasicBGLevel.Text = m_ConfluenceInfo.m_Base.ToString();
            }
            else if (m_analysis == Information.AnalysisType.Scratch)
            {
                trbBasicSensitivity.MoveToValue(m_ConfluenceInfo.m_Range);
                lblBasicSensitivity.Text = m_ConfluenceInfo.m_Range.ToString();

                trbBasicBGLevel.MoveToValue(m_ConfluenceInfo.m_Base);
                lblBasicBGLevel.Text = m_ConfluenceInfo.m_Base.ToString();
            }
            else if (m_analysis == Information.AnalysisType.Single_Spheroid)
            {
                // For spheroid analysis m_Range feeds the circularity trackbar and m_Base the
                // spheroid background level; the other four values come from fields on the form
                // rather than m_ConfluenceInfo.
                trbCircularity.MoveToValue(m_ConfluenceInfo.m_Range);
                lblCircularity.Text = m_ConfluenceInfo.m_Range.ToString();

                trbSpheroidBGLevel.MoveToValue(m_ConfluenceInfo.m_Base);
                lblSpheroidBGLevel.Text = m_ConfluenceInfo.m_Base.ToString();

                trbFillholeLevel.MoveToValue(m_BG2Level);
                lblFillholeLevel.Text = m_BG2Level.ToString();

                trbShrinkLevel.MoveToValue(m_ShrinkLevel);
                lblShrink.Text = m_ShrinkLevel.ToString();

                trbContrastLevel.MoveToValue(m_ContrastLevel);
                lblContrast.Text = m_ContrastLevel.ToString();

                trbSmoothLevel.MoveToValue(m_SmoothLevel);
                lblSmooth.Text = m_SmoothLevel.ToString();
            }
        }

        /// <summary>
        /// Loads growth curve or wound healing results. It returns null when the folder is missing,
        /// and in every other case returns a dictionary, which may be empty.
        /// </summary>
        private Dictionary<string, Algorithm.Confluence.ConfluenceValue> LoadAnalysisBasic()
        {
            Dictionary<string, Algorithm.Confluence.ConfluenceValue> dicResult = null;
            string directory = m_DrawComponentInfo.projectManager.getProjectPath() + @"\Project Analysis";
            // The subfolder is added only for these two types; for any other analysis type the
            // path stays at "Project Analysis" itself.
            if (m_analysis == Information.AnalysisType.Growth_Curve)
                directory = directory + @"\Groth Curve";
            else if (m_analysis == Information.AnalysisType.Wound_Healing)
                directory = directory + @"\Wound Healing";

            DirectoryInfo d = new DirectoryInfo(directory);

            if (!d.Exists) return null;

            try
            {
                // A missing file is raised as FileNotFoundException so that it reaches the same
                // fallback in the catch block as a missing directory.
                if (File.Exists(directory + @"\" + FileName))
                {
                    using (Stream readFileStream = File.Open(directory + @"\" + FileName, FileMode.Open))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter readBinaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        readBinaryFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                        // The formatter's SerializationBinder is AnalysisDataBinder, which
                        // resolves the stored type names while the file is deserialized.
                        readBinaryFormatter.Binder = new Method.AnalysisDataBinder();

                        readFileStream.Position = 0;
                        // ToDictionary copies the entries into a new dictionary instead of
                        // returning the deserialized instance.
                        dicResult = ((Dictionary<string, Algorithm.Confluence.ConfluenceValue>)readBinaryFormatter.Deserialize(readFileStream)).ToDictionary(i => i.Key, i => i.Value);
                        readFileStream.Close();
                    }
                }
                else
                    throw new FileNotFoundException();
            }
            catch (Exception ex)
            {
                // Only a missing file or directory uses the XML fallback; any other failure, such
                // as a stream that cannot be deserialized, gives an empty dictionary.
                if (ex is DirectoryNotFoundException || ex is FileNotFoundException)
                {
                    // && binds tighter than ||, so the XML loader runs for growth curve when the
                    // project has confluence data and no wound healing flag, or for wound healing
                    // when that flag is set.
                    if (m_analysis == Information.AnalysisType.Growth_Curve && m_DrawComponentInfo.projectManager.ProjectInfo.m_bConfluence && !m_DrawComponentInfo.projectManager.ProjectInfo.m_bWoundHeling ||
                        m_analysis == Information.AnalysisType.Wound_Healing && m_DrawComponentInfo.projectManager.ProjectInfo.m_bWoundHeling)
                    {
                        m_DrawComponentInfo.projectManager.xmlLoader.LoadConfluenceData(m_DrawComponentInfo.m_VesselInfo, out dicResult);
                    }
                    else
                    {
                        dicResult = new Dictionary<string, Algorithm.Confluence.ConfluenceValue>();
                    }
                }
                else
                {
                    dicResult = new Dictionary<string, Algorithm.Confluence.ConfluenceValue>();
                }
            }

            return dicResult;
        }

        /// <summary>
        /// Loads scratch results, converting the older ClassWoundResult form to ClassWoundResult2
        /// and saving it back. It returns null when the folder or file is missing or the stored
        /// type matches neither form. Any exception is swallowed and whatever dicResult holds at
        /// that point is returned.
        /// </summary>
        private Dictionary<string, Algorithm.Count.ClassFindMaxima.ClassWoundResult2> LoadAnalysisScratch()
        {
            Dictionary<string, Algorithm.Count.ClassFindMaxima.ClassWoundResult2> dicResult = null;
            string directory = m_DrawComponentInfo.projectManager.getProjectPath() + @"\Project Analysis" + @"\Scratch STAT";

            DirectoryInfo d = new DirectoryInfo(directory);

            if (!d.Exists) return null;
            
            try
            {
                if (File.Exists(directory + @"\" + FileName))
                {
                    // Set only when a conversion happened, so files already in the new format are
                    // not rewritten.
                    bool bNeedSave = false;
                    using (Stream readFileStream = File.Open(directory + @"\" + FileName, FileMode.Open))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter readBinaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        readBinaryFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                        readBinaryFormatter.Binder = new Method.AnalysisDataBinder();

                        readFileStream.Position = 0;
                        var loadedValue = readBinaryFormatter.Deserialize(readFileStream);

                        // The stored object is checked against the current type first, then the
                        // older type.
                        if (loadedValue is Dictionary<string, Algorithm.Count.ClassFindMaxima.ClassWoundResult2>)
                        {
                            dicResult = ((Dictionary<string, Algorithm.Count.ClassFindMaxima.ClassWoundResult2>)loadedValue).ToDictionary(i => i.Key, i => i.Value);
                        }
                        else if (loadedValue is Dictionary<string, Algorithm.Count.ClassFindMaxima.ClassWoundResult>)
                        {
                            var loadedConfluenceValueList = ((Dictionary<string, Algorithm.Count.ClassFindMaxima.ClassWoundResult>)loadedValue).ToDictionary(i => i.Key, i => i.Value);

                            if (loadedConfluenceValueList != null)
                            {
                                dicResult = new Dictionary<string, Algorithm.Count.ClassFindMaxima.ClassWoundResult2>();

                                foreach (KeyValuePair<string, Algorithm.Count.ClassFindMaxima.ClassWoundResult> pair in loadedConfluenceValueList)
                                {

                                    string p_PointName = pair.Key;
                                    Algorithm.Count.ClassFindMaxima.ClassWoundResult p_Result = pair.Value;

                                    if (!dicResult.ContainsKey(p_PointName))
                                        dicResult.Add(p_PointName, new Algorithm.Count.ClassFindMaxima.ClassWoundResult2());

                                    Algorithm.Count.ClassFindMaxima.ClassWoundResult2 m_ConfluenceResult;
                                    m_ConfluenceResult = dicResult[p_PointName];

                                    m_ConfluenceResult.WellIndex = p_Result.WellIndex;
                                    m_ConfluenceResult.PointIndex = p_Result.PointIndex;
                                    // Converted entries get fixed values, m_Range 9 and m_Base 2,
                                    // and a fresh parameter object instead of values read from the
                                    // old data; only the indices and data values are copied.
                                    m_ConfluenceResult.m_Range = 9;
                                    m_ConfluenceResult.m_Base = 2;
                                    m_ConfluenceResult.m_Params = new Algorithm.Count.ClassFindMaxima.ClassAnalysisParam();
                                    m_ConfluenceResult.m_DataValues = p_Result.m_DataValues;
                                }

                                bNeedSave = true;
                            }
                        }
                        readFileStream.Close();
                    }

                    // The save runs after the using block closes the read stream. File.Open with
                    // only a mode opens the file without sharing, so reopening the same path to
                    // write while it is still open would fail.
                    if (bNeedSave && dicResult != null)
                        SaveConfluenceDataScratch(dicResult);
                }
            }
            catch (Exception) { }

            return dicResult;
        }

        /// <summary>
        /// Loads spheroid results, converting the older ClassSpheroidResult to ClassSpheroidResult2
        /// and saving it back. Its null, missing-file and exception behaviour match
        /// LoadAnalysisScratch.
        /// </summary>
        private Dictionary<string, Algorithm.Count.ClassFindMaxima.ClassSpheroidResult2> LoadAnalysisSpheroid()
        {
            Dictionary<string, Algorithm.Count.ClassFindMaxima.ClassSpheroidResult2> dicResult = null;
            string directory = m_DrawComponentInfo.projectManager.getProjectPath() + @"\Project Analysis" + @"\Single Spheroid";

            DirectoryInfo d = new DirectoryInfo(directory);

            if (!d.Exists) return null;

            try
            {
                if (File.Exists(directory + @"\" + FileName))
                {
                    bool bNeedSave = false;
                    using (Stream readFileStream = File.Open(directory + @"\" + FileName, FileMode.Open))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter readBinaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        readBinaryFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                        readBinaryFormatter.Binder = new Method.AnalysisDataBinder();

                        readFileStream.Position = 0;
                        var loadedValue = readBinaryFormatter.Deserialize(readFileStream);

                        if (loadedValue is Dictionary<string, Algorithm.Count.ClassFindMaxima.ClassSpheroidResult2>)
                        {
                            dicResult = ((Dictionary<string, Algorithm.Count.ClassFindMaxima.ClassSpheroidResult2>)loadedValue).ToDictionary(i => i.Key, i => i.Value);
                        }
                        else if (loadedValue is Dictionary<string, Algorithm.Count.ClassFindMaxima.ClassSpheroidResult>)
                        {
                            var loadedConfluenceValueList = ((Dictionary<string, Algorithm.Count.ClassFindMaxima.ClassSpheroidResult>)loadedValue).ToDictionary(i => i.Key, i => i.Value);

                            if (loadedConfluenceValueList != null)
                            {
                                dicResult = new Dictionary<string, Algorithm.Count.ClassFindMaxima.ClassSpheroidResult2>();

                                foreach (KeyValuePair<string, Algorithm.Count.ClassFindMaxima.ClassSpheroidResult> pair in loadedConfluenceValueList)
                                {

                                    string p_PointName = pair.Key;
                                    Algorithm.Count.ClassFindMaxima.ClassSpheroidResult p_Result = pair.Value;

                                    if (!dicResult.ContainsKey(p_PointName))
                                        dicResult.Add(p_PointName, new Algorithm.Count.ClassFindMaxima.ClassSpheroidResult2());

                                    Algorithm.Count.ClassFindMaxima.ClassSpheroidResult2 m_ConfluenceResult;
                                    m_ConfluenceResult = dicResult[p_PointName];

                                    m_ConfluenceResult.WellIndex = p_Result.WellIndex;
                                    m_ConfluenceResult.PointIndex = p_Result.PointIndex;
                                    // The user settings are copied across; user_smoothlevel has no
                                    // old value to copy and is set to 3.
                                    m_ConfluenceResult.user_circularity = p_Result.user_circularity;
                                    m_ConfluenceResult.user_level = p_Result.user_level;
                                    m_ConfluenceResult.user_erosonlevel = p_Result.user_erosonlevel;
                                    m_ConfluenceResult.user_shrinklevel = p_Result.user_shrinklevel;
                                    m_ConfluenceResult.user_contrastlevel = p_Result.user_contrastlevel;
                                    m_ConfluenceResult.user_smoothlevel = 3;

                                    // Reshapes each slice's old per-type lists into
                                    // m_DataValues[slice][channel][item] arrays of four values,
                                    // one per data type.
                                    foreach (var pair2 in p_Result.m_Values)
                                    {
                                        int slice = pair2.Key;
                                        // The old format has no channel, so every slice is filed
                                        // under channel 0, and that channel is recorded in
                                        // m_DataTypes for the slice.
                                        int channel = 0;

                                        if (!m_ConfluenceResult.m_DataTypes.ContainsKey(slice))
                                            m_ConfluenceResult.m_DataTypes.Add(slice, new List<int>());
                                        if (!m_ConfluenceResult.m_DataTypes[slice].Contains(channel))
                                            m_ConfluenceResult.m_DataTypes[slice].Add(channel);

                                        if (!m_ConfluenceResult.m_DataValues.ContainsKey(slice))
                                            m_ConfluenceResult.m_DataValues.Add(slice, new Dictionary<int, Dictionary<int, double[]>>());
                                        if (!m_ConfluenceResult.m_DataValues[slice].ContainsKey((int)channel))
                                            m_ConfluenceResult.m_DataValues[slice].Add((int)channel, new Dictionary<int, double[]>());

                                        var p_DoubleList = pair2.Value;

                                        // Example: slice 5 with list 0 = {1.2, 3.4} and list 1 =
                                        // {7.0} gives item 0 = {1.2, 7.0, 0, 0} and item 1 = {3.4,
                                        // 0, 0, 0}. Slots whose list is null, empty or shorter
                                        // stay 0.
                                        for (int dataType = 0; dataType < 4; dataType++)
                                        {
                                            if (p_DoubleList[dataType] == null || p_DoubleList[dataType].Count == 0)
                                            {
                                                continue;
                                            }

                                            for (int i = 0; i < p_DoubleList[dataType].Count; i++)
                                            {
                                                if (!m_ConfluenceResult.m_DataValues[slice][channel].ContainsKey(i))
                                                    m_ConfluenceResult.m_DataValues[slice][channel].Add(i, new double[4]);

                                                m_ConfluenceResult.m_DataValues[slice][channel][i][dataType] = p_DoubleList[dataType][i];
                                            }
                                        }
                                    }
                                }

                                bNeedSave = true;
                            }
                        }
                        readFileStream.Close();
                    }

                    if (bNeedSave && dicResult != null)
                        SaveConfluenceDataSpheroid(dicResult);
                }
            }
            catch (Exception) { }

            return dicResult;
        }
        private void picView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Draws the intensity histogram and gating lines for the selected channel and sets which
        /// parameter controls are enabled. For an unknown channel it returns before touching any
        /// control.
        /// </summary>
        private void DrawIntensityGraph(byte[][] channelImage)
        {
            Color TheColor = Color.Black;

            var channel = SelectedChannel();
            if (channel == Information.CHANNEL.BRIGHT)
            {
                TheColor = Color.Black;
            }
            else if (channel == Information.CHANNEL.GFP)
            {
                TheColor = Color.Green;
            }
            else if (channel == Information.CHANNEL.RFP)
            {
                TheColor = Color.Red;
            }
            else if (channel == Information.CHANNEL.DAPI)
            {
                TheColor = Color.Blue;
            }
            else
            {
                return;
            }

            // SetImageEnable is called only when the button's state differs from the one wanted
            // for this channel.
            if (btnBasicParamA.Enabled != (channel == Information.CHANNEL.BRIGHT))
            {
                btnBasicParamA.SetImageEnable(channel == Information.CHANNEL.BRIGHT);
            }

            if (btnBasicParamB.Enabled != (channel == Information.CHANNEL.BRIGHT))
            {
                btnBasicParamB.SetImageEnable(channel == Information.CHANNEL.BRIGHT);
            }

            if (btnBasicParamC.Enabled != (channel == Information.CHANNEL.BRIGHT))
            {
                btnBasicParamC.SetImageEnable(channel == Information.CHANNEL.BRIGHT);
            }

            // Brightfield uses the trackbar parameters and fluorescent channels use the reset and
            // maximum buttons, so the two groups are switched in opposite directions.
            EnableFluorescentParameters(channel != Information.CHANNEL.BRIGHT);
            EnableBrightParameters(channel == Information.CHANNEL.BRIGHT);

            if (btnApplyReset2.Enabled != (channel != Information.CHANNEL.BRIGHT && !panel8.Enabled))
            {
                btnApplyReset2.SetImageEnable(channel != Information.CHANNEL.BRIGHT);
            }

            if (btnApplyMaximum2.Enabled != (channel != Information.CHANNEL.BRIGHT && !panel8.Enabled))
            {
                btnApplyMaximum2.SetImageEnable(channel != Information.CHANNEL.BRIGHT);
            }

            if (channel == Information.CHANNEL.BRIGHT)
            {
                // Brightfield has no histogram gating, so an all-default value array is drawn on a
                // gray background as a blank graph.
                Draw.Graph.GatingGraphValue[] przGatingGraphValues = new Draw.Graph.GatingGraphValue[MaximumIntensityGationLevel];

                picIntensityGating.BackgroundImage = Draw.Graph.DrawGatingGraph(przGatingGraphValues, 0, picIntensityGating.Size, Information.SoftwareInfo.PKI_GRAY2, TheColor, IntensityGatingX, IntensityGatingY);
            }
            else
            {
                // Once confluence analysis is on for this channel the histogram is not redrawn,
                // and the previous graph stays in place.
                if (!m_FindMaxima.m_AnalysisParam.m_bConfluenceAnalysis[(int)channel])
                {
                    var _Image = channelImage[(int)channel];
                    if (_Image == null) return;

                    var nWidth = m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Width;
                    var nHeight = m_DrawComponentInfo.projectManager.ProjectInfo.m_ImageResolution.Height;

                    double[] dHistoArray = new double[MaximumIntensityGationLevel];
                    
                    BitmapHandler.Handler.GetChannelSplit(ref _Image, new Size(nWidth, nHeight), channel, false);
                    BitmapHandler.Handler.GetHisto(_Image, nWidth, nHeight, out dHistoArray);

                    // The graph covers only the stretch range, inclusive at both ends: min 20 and
                    // max 200 give 181 entries.
                    Draw.Graph.GatingGraphValue[] przGatingGraphValues = new Draw.Graph.GatingGraphValue[m_FindMaxima.m_AnalysisParam.m_nStrechHistoMax[(int)channel] - m_FindMaxima.m_AnalysisParam.m_nStrechHistoMin[(int)channel] + 1];

                    // Places the gating trackbar at the full stretch range, so both gating values
                    // start at the current min and max.
                    trbIntensityGatingLevel2.CalcLocation(m_FindMaxima.m_AnalysisParam.m_nStrechHistoMin[(int)channel], m_FindMaxima.m_AnalysisParam.m_nStrechHistoMax[(int)channel],
                        m_FindMaxima.m_AnalysisParam.m_nStrechHistoMin[(int)channel], m_FindMaxima.m_AnalysisParam.m_nStrechHistoMax[(int)channel], 1, trbIntensityGatingLevel2.TAG);

                    txtIntensityGatingLevelMin.Text = trbIntensityGatingLevel2.VALUE1.ToString();
                    txtIntensityGatingLevelMax.Text = trbIntensityGatingLevel2.VALUE2.ToString();

                    for (int i = 0; i < przGatingGraphValues.Length; i++)
                    {
                        // Entry i takes histogram bin i + min, e.g. entry 0 is the count for
                        // intensity 20 when min is 20.
                        przGatingGraphValues[i].dValue = dHistoArray[i + m_FindMaxima.m_AnalysisParam.m_nStrechHistoMin[(int)channel]];
                        przGatingGraphValues[i].bPositive = true;
                    }

                    picIntensityGating.BackgroundImage = Draw.Graph.DrawGatingGraph(przGatingGraphValues, m_FindMaxima.m_AnalysisParam.m_nStrechHistoMin[(int)channel], picIntensityGating.Size, Color.White, TheColor, IntensityGatingX, IntensityGatingY);

                    // The old overlay image is disposed before being replaced, since each redraw
                    // creates a new bitmap.
                    if (picIntensityGating.Image != null)
                        picIntensityGating.Image.Dispose();

                    // Gating positions are shifted by the stretch minimum and the end gets +1: min
                    // 20, VALUE1 50 and VALUE2 150 give 30 and 131. The line is green on the red
                    // (RFP) channel and red otherwise.
                    picIntensityGating.Image = Draw.Graph.DrawGatingLineGraph((int)trbIntensityGatingLevel2.VALUE1 - m_FindMaxima.m_AnalysisParam.m_nStrechHistoMin[(int)channel],
                        (int)trbIntensityGatingLevel2.VALUE2 - m_FindMaxima.m_AnalysisParam.m_nStrechHistoMin[(int)channel] + 1, przGatingGraphValues.Length,
                        picIntensityGating.Size, (channel == Information.CHANNEL.RFP) ? Color.Green : Color.Red);

                    // Update repaints at once, routed through Invoke when called off the UI
                    // thread.
                    if (InvokeRequired)
                        Invoke(new MethodInvoker(delegate { picIntensityGating.Update(); }));
                    else
                        picIntensityGating.Update();
                }
            }
        }

        /// <summary>
        /// Only scratch and spheroid analyses have trackbars switched here; the three basic buttons
        /// are switched for every analysis type.
        /// </summary>
        private void EnableBrightParameters(bool bEnable)
        {
            if (m_analysis == Information.AnalysisType.Scratch)
            {
                trbBasicSensitivity.bEnable = bEnable;
                trbBasicBGLevel.bEnable = bEnable;
            }
            else if (m_analysis == Information.AnalysisType.Single_Spheroid)
            {
                trbCircularity.bEnable = bEnable;
                trbSpheroidBGLevel.bEnable = bEnable;
                trbFillholeLevel.bEnable = bEnable;
                trbShrinkLevel.bEnable = bEnable;
                trbContrastLevel.bEnable = bEnable;
                trbSmoothLevel.bEnable = bEnable;
            }

            btnBasicParamA.SetImageEnable(bEnable);
            btnBasicParamB.SetImageEnable(bEnable);
            btnBasicParamC.SetImageEnable(bEnable);
        }

        private void EnableFluorescentParameters(bool bEnable)
        {
            btnApplyReset2.SetImageEnable(bEnable);
            btnApplyMaximum2.SetImageEnable(bEnable);
        }

        private void btnApplyMaximum_MouseUp(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Builds a preview of the active channel clipped to the stretch range, using the "over
        /// maximum is zero" setting from the checkbox.
        /// </summary>
        private void chkIntensityOverZero_CheckedChanged(object sender, EventArgs e)
        {
            var channel = Information.CHANNEL.BRIGHT;
            if (btnGFP.m_bLock)
                channel = Information.CHANNEL.GFP;
            else if (btnRFP.m_bLock)
                channel = Information.CHANNEL.RFP;
            else if (btnDAPI.m_bLock)
                channel = Information.CHANNEL.DAPI;

            // Without an image for this channel there is nothing to preview, and the flag is left
            // unchanged.
            if (m_Images[(int)channel] == null) return;

            m_FindMaxima.m_AnalysisParam.m_bStrechMaxZero[(int)channel] = chkIntensityOverZero.Checked;

            var nWidth = m_ImageSize.Width;
            var nHeight = m_ImageSize.Height;

            // Works on a copy of the 3-bytes-per-pixel buffer so that m_Images keeps the unclipped
            // image.
            var p_bImage = new byte[nWidth * 3 * nHeight];
            Array.Copy(m_Images[(int)channel], p_bImage, nWidth * 3 * nHeight);

            BitmapHandler.Handler.GetChannelSplit(ref p_bImage, m_ImageSize, channel, false);

            for (int y = 0; y < nHeight; y++)
            {
                for (int x = 0; x < nWidth; x++)
                {
                    var nBitmapIndex = Algorithm.Count.ClassFindMaxima.CoordsToIndex(x, y, nWidth);

                    // With min 20 and max 200, a value of 10 becomes 0, 100 is unchanged, and 250
                    // becomes 0 if the flag is set or 200 if not.
                    if (p_bImage[nBitmapIndex] < m_FindMaxima.m_AnalysisParam.m_nStrechHistoMin[(int)channel])
                        p_bImage[nBitmapIndex] = 0;
                    else if (p_bImage[nBitmapIndex] > m_FindMaxima.m_AnalysisParam.m_nStrechHistoMax[(int)channel])
                    {
                        if (m_FindMaxima.m_AnalysisParam.m_bStrechMaxZero[(int)channel])
                            p_bImage[nBitmapIndex] = 0;
                        else
                            p_bImage[nBitmapIndex] = (byte)m_FindMaxima.m_AnalysisParam.m_nStrechHistoMax[(int)channel];
                    }
                }
            }

            BitmapHandler.Handler.SetChannelSplit(ref p_bImage, m_ImageSize, channel);

            // The clipped buffer and its size are handed to m_Preview, and the refresh flag tells
            // it to redraw.
            m_Preview.m_PreImageSize = m_ImageSize;
            m_Preview.m_PreviewImage = p_bImage;
            m_Preview.m_bPreviewRefresh = true;
        }

        /// <summary>
        /// Selects a cycle image by 0-based index, clamping negatives to 0, and reloads it; safe to
        /// call from any thread since it re-enters on the UI thread.
        /// </summary>
        public void ImageListSelectIndex(int nIndex)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate { ImageListSelectIndex(nIndex); }));
                return;
            }

            if (nIndex < 0)
                nIndex = 0;

            int nSelectedIndex = nIndex;
            if (nSelectedIndex < 0) return;

            m_nImageSelectedIndex = nSelectedIndex;
            // The slider shows 1-based positions, hence the +1.
            SliderCycle.MoveToValue(m_nImageSelectedIndex + 1);

            m_FindMaxima.m_AnalysisParam.m_bNew = true;
            // Clears the result flags for all four channels so counts from the previous image are
            // not treated as results for the new one.
            m_FindMaxima.m_AnalysisParam.m_bResult = new bool[4];

            LoadImage(true);

            lblCurrCycleIndex.Text = (m_nImageSelectedIndex + 1).ToString("00000");
        }
        
        /// <summary>
        /// Releases analysis resources and tells the owner the form has closed.
        /// </summary>
        private void FormCounting_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_ExportPointInfo.Clear();
            m_ExportPointInfo = null;

            // Each Dispose has its own try so that a failure in one does not stop the other or the
            // closing callback.
            try
            {
                m_Preview.Dispose();
            }
            catch { }

            try
            {
                m_FindMaxima.Dispose();
            }
            catch { }

            // The callback is optional; ?. skips it when no handler is set.
            m_Delegate.FormClosed?.Invoke(this);
        }

        /// <summary>
        /// Fits the picture view inside panel2 keeping the 1936 by 1456 aspect ratio and centres
        /// it.
        /// </summary>
        private void FormCounting_SizeChanged(object sender, EventArgs e)
        {
            Size panelSize = panel2.Size;
            Size canvasSize = new Size(1936, 1456);

            double x_diff = (double)canvasSize.Width / (double)panelSize.Width;
            double y_diff = (double)canvasSize.Height / (double)panelSize.Height;

            Size newSize = Size.Empty;

            // The axis with the larger ratio limits the size. Example: a 968x1000 panel gives
            // ratios 2.0 and 1.456, so the width is 968, the height is 1456*968/1936 = 728, and
            // the location is (0, 136).
            if (x_diff > y_diff)
            {
                newSize.Width = panelSize.Width;
                newSize.Height = (int)((double)canvasSize.Height * (double)panelSize.Width / canvasSize.Width);
            }
            else
            {
                newSize.Width = (int)((double)canvasSize.Width * (double)panelSize.Height / canvasSize.Height);
                newSize.Height = panelSize.Height;
            }

            picView.Size = newSize;
            picView.Location = new Point((panelSize.Width - newSize.Width) / 2, (panelSize.Height - newSize.Height) / 2);

            // The preview must be redrawn at the new size, and the histogram is redrawn after it.
            m_Preview.m_bPreviewRefresh = true;

            DrawIntensityGraph(m_Images);
        }
    }
}

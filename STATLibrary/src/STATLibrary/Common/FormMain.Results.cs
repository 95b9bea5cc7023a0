using System;
using System.Windows.Forms;

using Draw;
using Information;

namespace STATLibrary.Common
{
    /// <summary>
    /// The data viewer's side of the analysis window's result reloads (m_Delegate.WoundHealingDataReload,
    /// SpheroidDataReload): they open the results viewer.
    /// </summary>
    public partial class FormMain
    {
        /// <summary>
        /// The analysis window saved Scratch or Single Spheroid results: the results viewer opens on
        /// them, or the open one shows them. The analysis window calls from its worker thread, so
        /// the viewer is made on this window's thread.
        /// </summary>
        private void ShowResults(AnalysisType analysis, Action<MapEditor.FormDataView> refresh)
        {
            if (IsDisposed || !IsHandleCreated) return;
            if (InvokeRequired) { Invoke(new MethodInvoker(() => ShowResults(analysis, refresh))); return; }
            if (m_FormDataView == null || m_FormDataView.IsDisposed)
            {
                MapEditor.PlateMap.GraphValues graphValues = new MapEditor.PlateMap.GraphValues(analysis);
                graphValues.m_DrawComponentInfo = m_DrawComponentInfo.Clone() as ComponentInfo;
                OpenResultsViewer(analysis, graphValues);
            }
            refresh(m_FormDataView);
        }

        /// <summary>Opens the results viewer on the loaded project's used wells; closing it calls ChildFormClose.</summary>
        private void OpenResultsViewer(AnalysisType analysis, MapEditor.PlateMap.GraphValues graphValues)
        {
            m_FormDataView = new MapEditor.FormDataView(UsedWells(), m_DrawComponentInfo.projectManager.ProjectInfo.m_VesselType, analysis);
            m_FormDataView.m_PlateCellGroup.GraphValue = graphValues;
            m_FormDataView.m_Delegate = new DelegateInfo() { FormClosed = ChildFormClose };
            m_FormDataView.Show(this);
        }
    }
}

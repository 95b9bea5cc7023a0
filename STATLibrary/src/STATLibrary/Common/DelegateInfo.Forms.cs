using System.Collections.Generic;
using System.Drawing;

namespace Information
{
    /// <summary>
    /// The callbacks between the data viewer (STATLibrary.Common.FormMain) and the windows it
    /// opens: the analysis choice, the shared project state and the result reloads of the analysis
    /// window.
    /// </summary>
    public partial class DelegateInfo
    {
        public delegate bool ANALYSIS_SELECT_COMPLETE(string selected, string selected2);
        public delegate Draw.ComponentInfo DRAW_COMPONENT_INFO_GET();
        public delegate FolderListInfo[] FOLDER_LIST_GET();
        public delegate void FOLDER_LIST_REFRESH();
        public delegate void WOUND_HEALING_DATA_RELOAD(Dictionary<string, Algorithm.Count.ClassFindMaxima.ClassWoundResult2> values, Size viewResolution);
        public delegate void SPHEROID_DATA_RELOAD(Dictionary<string, Algorithm.Count.ClassFindMaxima.ClassSpheroidResult2> values, Size viewResolution);

        public ANALYSIS_SELECT_COMPLETE AnalysisSelectComplete = null;
        public DRAW_COMPONENT_INFO_GET DrawComponentInfoGet = null;
        public FOLDER_LIST_GET FolderListGet = null;
        public FOLDER_LIST_REFRESH FolderListRefresh = null;
        public WOUND_HEALING_DATA_RELOAD WoundHealingDataReload = null;
        public SPHEROID_DATA_RELOAD SpheroidDataReload = null;
    }
}

using System.Windows.Forms;
using System.Drawing;


using System.Windows.Forms.DataVisualization.Charting;

namespace JuLIStage
{
    /// <summary>
    /// System設定系統管理員
    /// </summary>
    public partial class FormAdminSystemSetting : Form
    {
        /// <summary>
        /// 預覽 progress form 的 delegate
        /// </summary>
        private delegate bool DelegatePreview(Bitmap bitmap);
    }
}

using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace JuLIStage
{
    public partial class FormProgressForTimelapse : Form
    {
        /// <summary>
        /// Selects which content the progress window shows: images, growth graph or confluence
        /// table.
        /// </summary>
        private enum VIEWMODE
        {
            IMAGE,
            GRAPH,
            CONFLUENCETABLE,
            // The image view goes by these names too.
            VIEW = IMAGE,
            THUMBNAIL = IMAGE
        }
    }
}

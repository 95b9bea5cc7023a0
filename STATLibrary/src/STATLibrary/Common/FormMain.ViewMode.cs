/*
 * Adds to the partial FormMain class a private enum naming three view modes: image, graph and
 * confluence table.
 */
using System.Drawing.Printing;
using System.Management;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using OpenCvSharp;

namespace STATLibrary.Common
{
    public partial class FormMain : Form
    {
        private enum VIEWMODE
        {
            IMAGE,
            GRAPH,
            CONFLUENCETABLE
        }
    }
}

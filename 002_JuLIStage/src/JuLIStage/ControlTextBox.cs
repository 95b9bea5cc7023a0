using System.Windows.Forms;

namespace JuLIStage
{
    /// <summary>
    /// The message box of FormAlertMessage: a text box that keeps the alpha its background is
    /// drawn with.
    /// </summary>
    public class ControlTextBox : TextBox
    {
        public int BackAlpha { get; set; } = 255;
    }
}

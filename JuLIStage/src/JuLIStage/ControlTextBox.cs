using System.Windows.Forms;

namespace JuLIStage
{
    /// <summary>
    /// The text box of FormAlertMessage, FormKeyboard and FormNumPad: it keeps the alpha its
    /// background is drawn with, and bmyCaret marks a box whose caret the form keeps itself
    /// (the keys of the on-screen keyboard move SelectionStart).
    /// </summary>
    public class ControlTextBox : TextBox
    {
        public int BackAlpha { get; set; } = 255;
        public bool bmyCaret { get; set; }
    }
}

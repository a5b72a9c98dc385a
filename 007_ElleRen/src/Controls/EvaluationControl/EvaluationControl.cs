using System.Windows.Forms;

namespace ElleRen.Controls.EvaluationControl
{
    /// <summary>
    /// The main window's place for the evaluation period's notice. The main window declares one and
    /// calls no member of it, so it has none of its own.
    /// </summary>
    public class EvaluationControl : UserControl
    {
    }
}

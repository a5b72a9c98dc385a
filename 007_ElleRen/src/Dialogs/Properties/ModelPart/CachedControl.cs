using System.Windows.Forms;

namespace ElleRen.Dialogs.Properties.ModelPart
{
    /// <summary>
    /// A control of the property page's pool, and whether the current form uses it.
    /// </summary>
    public class CachedControl
    {
        public Control Control { get; set; }

        public bool IsUsed { get; set; }
    }
}

using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.MetaModel;

namespace ElleRen.Dialogs.Pickers
{
    /// <summary>
    /// Picks one element type together with a stereotype: the element type picker with one
    /// choice and a stereotype box; SelectedType holds both after OK.
    /// </summary>
    public class StereotypedTypePickerForm : ElementTypePickerForm
    {
        private readonly TextBox stereotypeTextBox = new TextBox { Name = "stereotypeTextBox", Dock = DockStyle.Bottom };

        public StereotypedTypePickerForm()
        {
            AllowMultiSelection = false;
            Controls.Add(stereotypeTextBox);
            Controls.Add(new Label { Name = "stereotypeLabel", Text = "Stereotype:", Dock = DockStyle.Bottom, AutoSize = true });
        }

        /// <summary>The type picked with its stereotype, or null when no type was picked.</summary>
        public StereotypedType SelectedType
        {
            get
            {
                var type = SelectedTypes.FirstOrDefault();
                string stereotype = stereotypeTextBox.Text.Trim();
                return type == null ? null : new StereotypedType(type, stereotype.Length > 0 ? stereotype : null, type.Name);
            }
        }
    }
}

using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Dialogs.Styles
{
    /// <summary>
    /// Asks which items a new style of a style set is for (the element type, stereotype, class
    /// name ... of the style identifier control); Result holds the identifier after OK.
    /// </summary>
    public class NewItemTypeForm : DialogForm
    {
        private readonly StyleIdentifierControl identifierControl = new StyleIdentifierControl { Dock = DockStyle.Fill };
        private readonly Button okButton = new Button { Name = "okButton", Text = "%%Buttons.OK", DialogResult = DialogResult.OK };
        private readonly Button cancelButton = new Button { Name = "cancelButton", Text = "%%Buttons.Cancel", DialogResult = DialogResult.Cancel };

        public NewItemTypeForm()
        {
            Controls.Add(identifierControl);
            AddDialogButtons(okButton, cancelButton);
            ClientSize = new System.Drawing.Size(420, 360);
            InitializeScalingAndTheme();
            SetMinimumSize(300, 250);
        }

        public override string LocalizedFormName => "NewItemType";

        public StyleIdentifier Result => DialogResult == DialogResult.OK ? identifierControl.Identifier : null;
    }
}

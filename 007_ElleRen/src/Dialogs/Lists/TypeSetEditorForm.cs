using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;

namespace ElleRen.Dialogs.Lists
{
    /// <summary>Edits the name and the types of a type set of a common data repository; TypeSet holds them after OK.</summary>
    public class TypeSetEditorForm : DialogForm
    {
        private readonly TextBox nameTextBox = new TextBox { Dock = DockStyle.Top };
        private readonly TypeSetEditorControl editorControl = new TypeSetEditorControl { Dock = DockStyle.Fill };
        private readonly Button okButton = new Button { Name = "okButton", Text = "%%Buttons.OK", DialogResult = DialogResult.OK };
        private readonly Button cancelButton = new Button { Name = "cancelButton", Text = "%%Buttons.Cancel", DialogResult = DialogResult.Cancel };

        public TypeSetEditorForm(CommonDataRepository repository, TypeSet typeSet)
        {
            Repository = repository;
            Controls.Add(editorControl);
            Controls.Add(nameTextBox);
            AddDialogButtons(okButton, cancelButton);
            ClientSize = new System.Drawing.Size(360, 420);
            nameTextBox.Text = typeSet.Name;
            editorControl.TypeSet = typeSet;
            InitializeScalingAndTheme();
            SetMinimumSize(200, 200);
        }

        public override string LocalizedFormName => "TypeSetEditor";

        /// <summary>The repository that holds the set.</summary>
        public CommonDataRepository Repository { get; }

        public TypeSet TypeSet
        {
            get
            {
                var typeSet = editorControl.TypeSet;
                if (nameTextBox.Text.Trim().Length > 0)
                    typeSet.Name = nameTextBox.Text.Trim();
                return typeSet;
            }
        }
    }
}

using System;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using GarreTix.Localization;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Dialogs.Styles
{
    /// <summary>
    /// Edits one style of a style set: its name and its properties in the style properties editor.
    /// The properties editor works on its own copy; StyleResult gives that copy after OK and stays
    /// null otherwise.
    /// A new style (CreateNewDialog) must get a name; an existing one keeps its own.
    /// </summary>
    public class StyleDefinitionEditorForm : DialogForm
    {
        private readonly Label nameLabel = new Label { Name = "nameLabel", AutoSize = true, Text = "Name:", Dock = DockStyle.Left, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
        private readonly TextBox nameTextBox = new TextBox { Name = "nameTextBox", Dock = DockStyle.Fill };
        private readonly Panel namePanel = new Panel { Dock = DockStyle.Top, Height = 28, Padding = new Padding(6, 4, 6, 2) };
        private readonly StylePropertiesEditor stylePropertiesEditor = new StylePropertiesEditor { Dock = DockStyle.Fill };
        private readonly Button okButton = new Button { Name = "okButton", Text = "%%Buttons.OK" };
        private readonly Button cancelButton = new Button { Name = "cancelButton", Text = "%%Buttons.Cancel", DialogResult = DialogResult.Cancel };
        private bool createNewDialog = true;

        public StyleDefinitionEditorForm(ItemStyle style)
        {
            ItemStyle editedStyle = style ?? new ItemStyle("");
            namePanel.Controls.Add(nameTextBox);
            namePanel.Controls.Add(nameLabel);
            Controls.Add(stylePropertiesEditor);
            Controls.Add(namePanel);
            AddDialogButtons(okButton, cancelButton);
            ClientSize = new System.Drawing.Size(360, 560);
            nameTextBox.Text = editedStyle.Name;
            stylePropertiesEditor.EditedStyle = editedStyle;
            okButton.Click += OkButton_Click;
            InitializeScalingAndTheme();
        }

        /// <summary>The main window the dialog belongs to.</summary>
        public MainForm MainForm { get; set; }

        /// <summary>True (the default) for a style being created: its name is typed here.</summary>
        public bool CreateNewDialog
        {
            get => createNewDialog;
            set
            {
                createNewDialog = value;
                nameTextBox.ReadOnly = !value;
            }
        }

        /// <summary>The style set whose defaults the editor shows.</summary>
        public StyleSet StyleSet
        {
            get => stylePropertiesEditor.DefaultStyleSet;
            set => stylePropertiesEditor.DefaultStyleSet = value;
        }

        /// <summary>The edited style after OK; null when the dialog was cancelled.</summary>
        public ItemStyle StyleResult { get; private set; }

        public override string LocalizedFormName => "StyleDefinitionEditor";

        private void OkButton_Click(object sender, EventArgs e)
        {
            string name = nameTextBox.Text.Trim();
            if (createNewDialog && name.Length == 0)
            {
                Localizer.Instance.ShowLocalizedMessageBox("StyleNameCannotBeEmpty", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            ItemStyle result = stylePropertiesEditor.EditedStyle;
            result.Name = name;
            StyleResult = result;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}

using System;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using GarreTix.Controls.ThemedControls;
using ElleRen.Core.DiagramItems.SysML2;
using ElleRen.Core.DiagramItems.SysML2.BuildingBlocks;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Properties.SysML2
{
    /// <summary>
    /// Edits one alias: its name and the package of the project it stands for. The alias given
    /// is left as it is; Alias is a copy with the values entered, read after OK.
    /// </summary>
    public class AliasEditorForm : DialogForm
    {
        private readonly TextBox nameTextBox = new TextBox { Name = "nameTextBox", Location = new System.Drawing.Point(100, 12), Width = 300, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
        private readonly ThemedComboBox packageComboBox = new ThemedComboBox { Name = "packageComboBox", Location = new System.Drawing.Point(100, 42), Width = 300, DisplayMember = nameof(SysMLPackage.Name), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
        private readonly SysMLAlias alias;

        public SysMLAlias Alias => alias;

        public AliasEditorForm(Project project, SysMLAlias alias)
        {
            this.alias = new SysMLAlias(alias) { Owner = alias.Owner };
            nameTextBox.Text = alias.Name;
            if (project != null) packageComboBox.AddItems(project.FindModelElements(x => x is SysMLPackage).ToList());
            packageComboBox.SelectedValue = alias.Package;

            Button okButton = new Button { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(244, 80), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            Button cancelButton = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(325, 80), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            okButton.Click += OkButton_Click;
            Controls.Add(new Label { Name = "nameLabel", Text = "Name:", AutoSize = true, Location = new System.Drawing.Point(12, 15) });
            Controls.Add(nameTextBox);
            Controls.Add(new Label { Name = "packageLabel", Text = "Package:", AutoSize = true, Location = new System.Drawing.Point(12, 45) });
            Controls.Add(packageComboBox);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(412, 115);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Alias";
        }

        public override string LocalizedFormName => "AliasEditor";

        private void OkButton_Click(object sender, EventArgs e)
        {
            alias.Name = nameTextBox.Text.Trim();
            alias.Package = packageComboBox.SelectedValue as SysMLPackage;
        }
    }
}

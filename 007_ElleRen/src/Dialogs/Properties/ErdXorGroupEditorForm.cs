using System;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.Core.DiagramItems.Erd;

namespace ElleRen.Dialogs.Properties
{
    /// <summary>
    /// Edits one XOR group of an entity: its name, the only value the group holds. XorGroup is a
    /// copy with the name entered, read after OK.
    /// </summary>
    public class ErdXorGroupEditorForm : DialogForm
    {
        private readonly TextBox nameTextBox = new TextBox { Name = "nameTextBox", Location = new System.Drawing.Point(100, 12), Width = 300, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
        private ErdEntityXorGroup xorGroup;

        public ErdEntity Entity { get; }

        public ErdEntityXorGroup XorGroup
        {
            get { return xorGroup; }
            set
            {
                xorGroup = new ErdEntityXorGroup(value);
                nameTextBox.Text = xorGroup.Name;
            }
        }

        public ErdXorGroupEditorForm(ErdEntity entity, ErdEntityXorGroup xorGroup)
        {
            Entity = entity;
            FlowLayoutPanel buttonsPanel = new FlowLayoutPanel { Name = "buttonsPanel", Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 35 };
            Button cancelButton = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel };
            Button okButton = new Button { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK };
            okButton.Click += (sender, e) => this.xorGroup.Name = nameTextBox.Text.Trim();
            buttonsPanel.Controls.Add(cancelButton);
            buttonsPanel.Controls.Add(okButton);
            Controls.Add(new Label { Name = "nameLabel", Text = "Name:", AutoSize = true, Location = new System.Drawing.Point(12, 15) });
            Controls.Add(nameTextBox);
            Controls.Add(buttonsPanel);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(412, 85);
            StartPosition = FormStartPosition.CenterParent;
            Text = "XOR group";
            XorGroup = xorGroup;
        }

        public override string LocalizedFormName => "ErdXorGroupEditor";
    }
}

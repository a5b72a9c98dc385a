/*
 * Shows and edits an ERD entity's primary key constraint name and description on a properties
 * dialog page. The constructor builds the controls first and then runs localization over them.
 * LoadElement keeps the entity and copies its two values into the text boxes. The model-element
 * save overload turns the current text of both boxes into two commands wrapped in one combined
 * command, while the diagram-element overload returns null.
 */
using GarreTix.Controls;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Erd;
using System.Collections.Generic;
using System.ComponentModel;

namespace ElleRen.Dialogs.Properties
{
    public class EntityControl : PropertiesEditorPage, ILocalizable
    {
        private IErdEntity entity;
        private GarreTix.Controls.ThemedControls.ThemedTextBox primaryKeyConstraintTextBox;
        private System.Windows.Forms.Label primaryKeyConstraintNameLabel;
        private System.Windows.Forms.Label descriptionLabel;
        private GarreTix.Controls.ThemedControls.ThemedTextBox descriptionTextBox;
        private System.ComponentModel.IContainer components = null;

        public EntityControl(IPropertiesDialog form, Core.Projecting.Project project)
            : base(form, project)
        {
            InitializeComponent();

            ApplyLocalization();
        }

        #region PropertiesEditorPage Members

        protected override bool LoadElement(Core.Projecting.IConcreteDiagramElement item)
        {
            // Diagram-element loads pass through to the model-element overload, so both paths fill
            // the same fields.
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(Core.Projecting.IModelElement item)
        {
            // The cast throws InvalidCastException for an element that is not an IErdEntity.
            this.entity = (IErdEntity) item;
            primaryKeyConstraintTextBox.Text = entity.PrimaryKeyConstraintName;
            descriptionTextBox.Text = entity.Description;
            return true;
        }

        public override GarreTix.Common.Commands.Command GetSaveCommand(ref Core.Projecting.IConcreteDiagramElement item)
        {
            // Saving happens only through the model-element overload below; this one produces no
            // command.
            return null;
        }
        public override GarreTix.Common.Commands.Command GetSaveCommand(ref Core.Projecting.IModelElement item)
        {
            // Works from the item passed in, not the entity field stored at load time.
            IErdEntity entity = (IErdEntity)item;
            List<GarreTix.Common.Commands.Command> commands = new List<GarreTix.Common.Commands.Command>();
            // Both commands are always added, even when a text box is unchanged, so every save
            // sets both values.
            commands.Add(new SetPrimaryKeyConstraintNameCommand(entity, this.primaryKeyConstraintTextBox.Text));
            commands.Add(new SetEntityDescriptionCommand(entity, this.descriptionTextBox.Text));
            // Callers get a single command that covers both changes.
            return new GarreTix.Common.Commands.CombinedCommand("SetGeneralEntityProperties", commands);
        }

        #endregion

        #region ILocalizable Members

        public SpecializedLocalizer ApplyLocalization()
        {
            var localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }

        [Browsable(false)]
        public string LocalizedFormName
        {
            get { return "ErdEntityDefinition"; }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so the guard skips disposing it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.primaryKeyConstraintTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.primaryKeyConstraintNameLabel = new System.Windows.Forms.Label();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.descriptionTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.SuspendLayout();
            // 
            // primaryKeyConstraintTextBox
            // 
            this.primaryKeyConstraintTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.primaryKeyConstraintTextBox.Location = new System.Drawing.Point(6, 24);
            this.primaryKeyConstraintTextBox.Name = "primaryKeyConstraintTextBox";
            this.primaryKeyConstraintTextBox.Size = new System.Drawing.Size(463, 20);
            this.primaryKeyConstraintTextBox.TabIndex = 1;
            // 
            // primaryKeyConstraintNameLabel
            // 
            this.primaryKeyConstraintNameLabel.AutoSize = true;
            this.primaryKeyConstraintNameLabel.Location = new System.Drawing.Point(3, 8);
            this.primaryKeyConstraintNameLabel.Name = "primaryKeyConstraintNameLabel";
            this.primaryKeyConstraintNameLabel.Size = new System.Drawing.Size(148, 13);
            this.primaryKeyConstraintNameLabel.TabIndex = 0;
            this.primaryKeyConstraintNameLabel.Text = "##PrimaryKeyConstraintName";
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Location = new System.Drawing.Point(3, 47);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(74, 13);
            this.descriptionLabel.TabIndex = 2;
            this.descriptionLabel.Text = "##Description";
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.AcceptsReturn = true;
            this.descriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.descriptionTextBox.Location = new System.Drawing.Point(6, 63);
            this.descriptionTextBox.Multiline = true;
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.Size = new System.Drawing.Size(463, 246);
            this.descriptionTextBox.TabIndex = 3;
            // 
            // EntityControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.descriptionTextBox);
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.primaryKeyConstraintTextBox);
            this.Controls.Add(this.primaryKeyConstraintNameLabel);
            this.Name = "EntityControl";
            this.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.Size = new System.Drawing.Size(472, 312);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

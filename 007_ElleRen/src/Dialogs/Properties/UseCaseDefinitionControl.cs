/*
 * Shows the definition fields of a UML use case as one page of a properties dialog, by hosting a
 * UseCaseDefinitionFieldsControl that fills the page. LoadElement hands the child the project and
 * the use case, and GetSaveCommand returns whatever command the child builds. The child's
 * DataChanged event is passed on to the dialog through FieldValueChanged.
 */
using System;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.Projecting;
using ElleRen.Forms.UseCases;

namespace ElleRen.Dialogs.Properties
{
    public class UseCaseDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        private UseCaseDefinitionFieldsControl useCaseDialogDefinitionControl;

        public string LocalizedFormName
        {
            get { return "UseCaseDefinition"; }
        }

        #region Designer

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public UseCaseDefinitionControl(IPropertiesDialog form,Project project) : base(form, project)
        {
            InitializeComponent();
            ApplyLocalization();
            // Runs after InitializeComponent, which creates the child control; the custom ID field
            // is hidden on this page.
            useCaseDialogDefinitionControl.HideCustomIDField();
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            // A direct cast: any element that is not a UmlUseCase throws InvalidCastException.
            Core.DiagramItems.UmlObjects.UmlUseCase useCase = (Core.DiagramItems.UmlObjects.UmlUseCase)item;

            // Set before UseCase is assigned, so the mode and project are in place when the child
            // receives the use case.
            useCaseDialogDefinitionControl.CommandExecutionMode = DefinitionCommandExecutionMode.ConfirmedExecution;
            useCaseDialogDefinitionControl.Project = Project;
            useCaseDialogDefinitionControl.UseCase = useCase;

            return true;
        }

        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            // This page saves only through the model-element overload.
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            // The child builds the command from its own edits, and this page adds nothing to it.
            return useCaseDialogDefinitionControl.GetCommand();
        }

        private void UseCaseDialogDefinitionControl_DataChanged(object sender, EventArgs e)
        {
            FieldValueChanged();
        }

        #endregion

        #region Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.useCaseDialogDefinitionControl = new UseCaseDefinitionFieldsControl();
            this.SuspendLayout();
            //
            // useCaseDialogDefinitionControl
            //
            this.useCaseDialogDefinitionControl.CommandExecutionMode = DefinitionCommandExecutionMode.ConfirmedExecution;
            this.useCaseDialogDefinitionControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.useCaseDialogDefinitionControl.Location = new System.Drawing.Point(0, 0);
            this.useCaseDialogDefinitionControl.Name = "useCaseDialogDefinitionControl";
            this.useCaseDialogDefinitionControl.Size = new System.Drawing.Size(430, 476);
            this.useCaseDialogDefinitionControl.TabIndex = 0;
            this.useCaseDialogDefinitionControl.DataChanged += new System.EventHandler(this.UseCaseDialogDefinitionControl_DataChanged);
            //
            // UseCaseDefinitionControl
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.useCaseDialogDefinitionControl);
            this.MinimumSize = new System.Drawing.Size(300, 365);
            this.Name = "UseCaseDefinitionControl";
            this.Size = new System.Drawing.Size(430, 476);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

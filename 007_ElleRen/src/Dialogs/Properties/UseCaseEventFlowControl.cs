/*
 * Shows and edits the event flow of a UML use case as one page of a properties dialog, by hosting
 * a UseCaseFlowEditorControl that fills the page. LoadElement passes the project and use case to
 * the editor, and GetSaveCommand returns the editor's command. The editor's DataChanged event is
 * forwarded through FieldValueChanged.
 */
using System;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Forms.UseCases;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Dialogs.Properties
{
    public class UseCaseEventFlowControl : PropertiesEditorPage, ILocalizable
    {
        private UseCaseFlowEditorControl useCaseFlowEditorControl;

        public string LocalizedFormName
        {
            get { return "UseCaseEventFlow"; }
        }

        #region Designer

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public UseCaseEventFlowControl(IPropertiesDialog form,Project project) : base(form, project)
        {
            InitializeComponent();
            ApplyLocalization();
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
            UmlUseCase useCase = (UmlUseCase)item;

            // Replaces the ImmediateExection mode set in InitializeComponent; it is set, with
            // Project, before UseCase is assigned.
            useCaseFlowEditorControl.CommandExecutionMode = DefinitionCommandExecutionMode.ConfirmedExecution;
            useCaseFlowEditorControl.Project = Project;
            useCaseFlowEditorControl.UseCase = useCase;

            return true;
        }

        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            // No command here; this page's changes come from the model-element overload.
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            // Returns the editor's command as it stands, with nothing added by this page.
            return useCaseFlowEditorControl.GetCommand();
        }

        private void UseCaseFlowEditorControl_DataChanged(object sender, EventArgs e)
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
            this.useCaseFlowEditorControl = new UseCaseFlowEditorControl();
            this.SuspendLayout();
            //
            // useCaseFlowEditorControl
            //
            this.useCaseFlowEditorControl.CommandExecutionMode = DefinitionCommandExecutionMode.ImmediateExection;
            this.useCaseFlowEditorControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.useCaseFlowEditorControl.Location = new System.Drawing.Point(0, 0);
            this.useCaseFlowEditorControl.Name = "useCaseFlowEditorControl";
            this.useCaseFlowEditorControl.Size = new System.Drawing.Size(430, 476);
            this.useCaseFlowEditorControl.TabIndex = 0;
            this.useCaseFlowEditorControl.DataChanged += new System.EventHandler(this.UseCaseFlowEditorControl_DataChanged);
            //
            // UseCaseEventFlowControl
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.useCaseFlowEditorControl);
            this.MinimumSize = new System.Drawing.Size(300, 365);
            this.Name = "UseCaseEventFlowControl";
            this.Size = new System.Drawing.Size(430, 476);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
